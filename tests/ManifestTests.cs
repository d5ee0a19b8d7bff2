/*
 * Checks how AppLovinManifestEditor picks the SDK key for the brand set in
 * AdInitializer.ApplicationUploadBrand, and how it writes or repairs the key's meta-data entry in
 * the Android manifest. Each test starts in a fresh temporary working directory with the same
 * default brand, and Dispose restores the previous working directory afterwards.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;
using Xunit;

// Each test writes Unity's Android manifest under a folder of its own.
public class ManifestTests : IDisposable
{
	const string Android = "http://schemas.android.com/apk/res/android";
	readonly string previousFolder = Directory.GetCurrentDirectory();
	readonly string path;

	public ManifestTests()
	{
		// The manifest path is built from Application.dataPath after the directory switch, so
		// every test gets its own file.
		Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
		path = Application.dataPath + "/Plugins/Android/AndroidManifest.xml";
		AdInitializer.ApplicationUploadBrand = Brand.Lornetec;
	}

	public void Dispose() { Directory.SetCurrentDirectory(previousFolder); }

	void Write(string application)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllText(path, "<manifest xmlns:android='" + Android + "'>" + application + "</manifest>");
	}

	string Key()
	{
		XmlDocument manifest = new XmlDocument();
		manifest.Load(path);
		XmlNamespaceManager names = new XmlNamespaceManager(manifest.NameTable);
		names.AddNamespace("android", Android);
		// The XPath goes through a namespace manager because the name and value attributes live in
		// the Android namespace, not in the default one.
		return manifest.SelectSingleNode("/manifest/application/meta-data[@android:name='applovin.sdk.key']/@android:value", names).Value;
	}

	[Fact]
	public void EachBrandGetsItsOwnKey()
	{
		AdInitializer.ApplicationUploadBrand = Brand.Zappy;
		Assert.Equal("YOUR_APPLOVIN_SDK_KEY_2", AppLovinManifestEditor.GetSelectedBrandAppLovinID());
		AdInitializer.ApplicationUploadBrand = Brand.FenriTor;
		Assert.Equal("YOUR_APPLOVIN_SDK_KEY_13", AppLovinManifestEditor.GetSelectedBrandAppLovinID());
	}

	[Fact]
	public void GeneratedManifestHoldsTheBrandsKey()
	{
		AppLovinManifestEditor.GenerateManifest();
		Assert.Equal("YOUR_APPLOVIN_SDK_KEY_3", Key());
	}

	[Fact]
	public void CheckAndFixAddsOrCorrectsTheKeyAndLeavesTheRest()
	{
		Write("<application><activity android:name='Main' /></application>");
		Assert.True(AppLovinManifestEditor.CheckAndFixManifest());
		Assert.Equal("YOUR_APPLOVIN_SDK_KEY_3", Key());
		// The existing activity survives the repair. The file is saved back with double quotes, so
		// it is matched in that form.
		Assert.Contains("<activity android:name=\"Main\" />", File.ReadAllText(path));
		AdInitializer.ApplicationUploadBrand = Brand.Zappy;
		Assert.True(AppLovinManifestEditor.CheckAndFixManifest());
		Assert.Equal("YOUR_APPLOVIN_SDK_KEY_2", Key());

		Write("<application><meta-data android:name='applovin.sdk.key' android:value='YOUR_APPLOVIN_SDK_KEY_2' /></application>");
		string right = File.ReadAllText(path);
		Assert.True(AppLovinManifestEditor.CheckAndFixManifest());
		// When the key is already right, the method still returns true and the file stays byte for
		// byte unchanged.
		Assert.Equal(right, File.ReadAllText(path));
	}

	[Fact]
	public void ManifestWithoutAnApplicationGivesFalse()
	{
		Write("<uses-sdk />");
		// A manifest with no application element gets false.
		Assert.False(AppLovinManifestEditor.CheckAndFixManifest());
	}
}
