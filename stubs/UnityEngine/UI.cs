// Stand-in for Unity's UI text (UnityEngine.UI.Text): a component that holds its string.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}
}
