  /*
   * Keeps a meta-data entry in the project's Android manifest whose android:value is the SDK key
   * for the current upload brand. GenerateManifest writes a bare manifest and then calls
   * CheckAndFixManifest. That method loads the file, finds the manifest and application elements
   * with FindChildNode, looks up the entry with FindElementWithAndroidName, and adds or updates
   * it. GetSelectedBrandAppLovinID maps AdInitializer.ApplicationUploadBrand to the key.
   */
  using UnityEngine;

 


using System;
using System.IO;
using System.Xml;
 
public class AppLovinManifestEditor
{
    private static string appLovinMetaTagName = "applovin.sdk.key";
    private static string androidNamespace = "http://schemas.android.com/apk/res/android";
    /// <summary>
    /// Recomputed on each read from Application.dataPath, so it points inside the project's Assets
    /// folder at Plugins/Android/AndroidManifest.xml.
    /// </summary>
    private static string manifestPath { get { return UnityEngine.Application.dataPath + "/Plugins/Android/AndroidManifest.xml"; } }

    /// <summary>
    /// Writes Unity's custom Android manifest with an application that holds the selected brand's key.
    /// </summary>
    public static void GenerateManifest() {
        // Creates the Plugins/Android folder if it is absent, because WriteAllText throws when the
        // directory is missing.
        Directory.CreateDirectory(Path.GetDirectoryName(manifestPath));
        // Overwrites any existing file with a minimal skeleton that declares the android namespace
        // and holds an empty application, so CheckAndFixManifest finds both elements.
        File.WriteAllText(manifestPath, "<manifest xmlns:android=\"" + androidNamespace + "\">\n  <application />\n</manifest>\n");
        CheckAndFixManifest();
	}
	
	/// <summary>
	/// Adds or corrects the selected brand's key in the manifest, saving only a change. False when the
	/// manifest has no manifest or application element to hold it.
	/// </summary>
	public static bool CheckAndFixManifest() {
        if (!File.Exists(manifestPath)) {
            GenerateManifest();
            return true;
        }
        XmlDocument doc = new XmlDocument();
        // Keeps the file's own spacing and line breaks on save, so a save changes only the
        // meta-data entry.
        doc.PreserveWhitespace = true;
        doc.Load(manifestPath);
        // Searches only the document's direct children, so the root element must be named exactly
        // manifest.
        XmlNode manifest = FindChildNode(doc, "manifest");
        XmlNode application = manifest == null ? null : FindChildNode(manifest, "application");
        // With no manifest or application element, false is returned and the file is left
        // unwritten.
        if (application == null) {
            return false;
        }
        string key = GetSelectedBrandAppLovinID();
        // Matches only a direct meta-data child of application whose android:name equals the SDK
        // key tag; a matching entry nested deeper is not found.
        XmlElement metaData = FindElementWithAndroidName("meta-data", "name", androidNamespace, appLovinMetaTagName, application);
        if (metaData == null) {
            metaData = (XmlElement)application.AppendChild(doc.CreateElement("meta-data"));
            metaData.SetAttribute("name", androidNamespace, appLovinMetaTagName);
        } else if (metaData.GetAttribute("value", androidNamespace) == key) {
            return true;
        }
        metaData.SetAttribute("value", androidNamespace, key);
        doc.Save(manifestPath);
		return true;
	}
	
	/// <summary>
	/// Starts from the default key and runs each brand check in turn. The checks are independent
	/// ifs, so a later match would overwrite an earlier one, and the last assignment is returned.
	/// Brands with no check keep the default, and two listed brands map to the same value.
	/// </summary>
	public static string GetSelectedBrandAppLovinID() {
        UnityEngine.Debug.Log("Selected Brand " + AdInitializer.ApplicationUploadBrand);
        // Default key, used for any brand not listed. Tortavik explicitly sets this same value.
        string applovinKey= "YOUR_APPLOVIN_SDK_KEY";
       	
        if(AdInitializer.ApplicationUploadBrand == Brand.Zappy){
            applovinKey = "YOUR_APPLOVIN_SDK_KEY_2";
        }
        if(AdInitializer.ApplicationUploadBrand == Brand.Lornetec){
             applovinKey = "YOUR_APPLOVIN_SDK_KEY_3";       
        }
        if(AdInitializer.ApplicationUploadBrand == Brand.Tortavik){
            UnityEngine.Debug.Log("WF");
            applovinKey = "YOUR_APPLOVIN_SDK_KEY";               
        }    
        if(AdInitializer.ApplicationUploadBrand == Brand.ZalteNex){
           applovinKey= "YOUR_APPLOVIN_SDK_KEY_4";        
        }    
        if(AdInitializer.ApplicationUploadBrand == Brand.SelleNex){
             applovinKey = "YOUR_APPLOVIN_SDK_KEY_5";     
        }    
        if(AdInitializer.ApplicationUploadBrand == Brand.WeldaRo){
             applovinKey = "YOUR_APPLOVIN_SDK_KEY_6";
             UnityEngine.Debug.Log("CI");
        }
        if(AdInitializer.ApplicationUploadBrand == Brand.VallaVo){
             UnityEngine.Debug.Log("SG");
             applovinKey = "YOUR_APPLOVIN_SDK_KEY_7";        
        }    
        if(AdInitializer.ApplicationUploadBrand == Brand.BrasaLix){
             UnityEngine.Debug.Log("JS");
             applovinKey = "YOUR_APPLOVIN_SDK_KEY_8";
        }   
        if(AdInitializer.ApplicationUploadBrand == Brand.DorlaTor){
             UnityEngine.Debug.Log("EB");
             applovinKey = "YOUR_APPLOVIN_SDK_KEY_9";        
        }    
        if(AdInitializer.ApplicationUploadBrand == Brand.PelvoVik){
             UnityEngine.Debug.Log("RT");
             applovinKey = "YOUR_APPLOVIN_SDK_KEY_10";        
        } 
        if(AdInitializer.ApplicationUploadBrand == Brand.Zensaria){
             UnityEngine.Debug.Log("PS");
             applovinKey = "YOUR_APPLOVIN_SDK_KEY_11";        
        }
        if(AdInitializer.ApplicationUploadBrand == Brand.CalbeTra){
             UnityEngine.Debug.Log("GH");
             applovinKey = "YOUR_APPLOVIN_SDK_KEY_2";        
        }  
        if(AdInitializer.ApplicationUploadBrand == Brand.GarnoVio){
            UnityEngine.Debug.Log("RB");
            applovinKey = "YOUR_APPLOVIN_SDK_KEY_12";        
        }
        if(AdInitializer.ApplicationUploadBrand == Brand.FenriTor){
            UnityEngine.Debug.Log("CS");
            applovinKey = "YOUR_APPLOVIN_SDK_KEY_13";        
        }  
         if(AdInitializer.ApplicationUploadBrand == Brand.EvreNex){
            UnityEngine.Debug.Log("PG");
            applovinKey = "YOUR_APPLOVIN_SDK_KEY_14";        
        }
        if(AdInitializer.ApplicationUploadBrand == Brand.DalvaRio){
            applovinKey = "YOUR_APPLOVIN_SDK_KEY_15";   
             UnityEngine.Debug.Log("IM");    
        }
        if(AdInitializer.ApplicationUploadBrand == Brand.TalvoRix){
            applovinKey = "YOUR_APPLOVIN_SDK_KEY_16";   
             UnityEngine.Debug.Log("TalvoRix");    
        }
        if(AdInitializer.ApplicationUploadBrand == Brand.CalmeRo){
            applovinKey = "YOUR_APPLOVIN_SDK_KEY_17";   
             UnityEngine.Debug.Log("CalmeRo");    
        }
        return applovinKey;
    }

    /// <summary>
    /// Walks the direct children of parent in order and returns the first whose qualified Name
    /// equals name, compared case-sensitively. Returns null when none match or parent has no
    /// children.
    /// </summary>
    private static XmlNode FindChildNode(XmlNode parent, string name) {
        XmlNode curr = parent.FirstChild;
        while (curr != null) {
            if (curr.Name.Equals(name)) {
                return curr;
            }
            curr = curr.NextSibling;
        }
        return null;
    }

    /// <summary>
    /// Uses the same linear scan as FindChildNode, but a child must also be an element whose
    /// attribute androidName in namespace ns equals value. Nodes that are not elements are skipped.
    /// </summary>
    private static XmlElement FindElementWithAndroidName(string name, string androidName, string ns, string value, XmlNode parent) {
        XmlNode curr = parent.FirstChild;
        while (curr != null) {
            if (curr.Name.Equals(name) && curr is XmlElement element && element.GetAttribute(androidName, ns) == value) {
                return element;
            }
            curr = curr.NextSibling;
        }
        return null;
    }
}
