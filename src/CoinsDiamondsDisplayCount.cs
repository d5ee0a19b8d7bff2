using UnityEngine;
using UnityEngine.UI; 

public class CoinsDiamondsDisplayCount : MonoBehaviour {
	public Text CoinsCountDisplay;
	public Text DiamondsCountDisplay;
	// Use this for initialization
	void Start () {
		// Runs once when this object starts, before the first Update reads the value.
		PlayerPrefs.SetInt("TotalCoins",0);
	}
	
	// Update is called once per frame
	void Update () {
		// Re-reads prefs every frame so the counters follow changes made elsewhere. The null
		// checks let either Text be left unassigned.
		if(CoinsCountDisplay !=null)
		CoinsCountDisplay.text=PlayerPrefs.GetInt ("TotalCoins").ToString();

		if(DiamondsCountDisplay !=null)
		DiamondsCountDisplay.text=PlayerPrefs.GetInt ("TotalDiamonds").ToString();

	}
}
