/*
 * Keeps level-unlock settings in an XML file named LevelUnlock.dat. On Android the file is in
 * persistentDataPath; elsewhere the bare file name is used as a relative path. At Start the
 * component survives scene loads and reads the file. If the file does not exist, it writes the
 * current field values instead, so a later run reads them back. The fields hold a category unlock
 * value, two per-category recipe limits and twenty level tier values, and ReadRecipeCategoryLimit
 * returns one of the limits chosen by GameManagerScript.categoryNum.
 */
using UnityEngine;
using System.Xml;
using System.IO;

public class LevelTaskReadXml : MonoBehaviour
{	
	/// <summary>
	/// Taken from the Category element's Unlock attribute, or kept as set in the inspector when no
	/// file exists yet.
	/// </summary>
	public int						categoryUnlock;
	/// <summary>
	/// One slot for each element from Level1 to Level20; element LevelN is stored at index N-1.
	/// </summary>
	public int[]					levelTiers = new int[20];
	/// <summary>
	/// These defaults are what gets written to a new file, and they stay in use when the file has
	/// no matching element.
	/// </summary>
	public int						RecipesCategory1Limit = 3;
	public int						RecipesCategory2Limit = 2;

	string configFilename = "LevelUnlock.dat";

	void Start (){
		DontDestroyOnLoad(this);
		ReadCategoryAndLevelTierData ();
	}

	/// <summary>
	/// Category 1 returns RecipesCategory1Limit and category 2 returns RecipesCategory2Limit; any
	/// other category number returns 0.
	/// </summary>
	public int ReadRecipeCategoryLimit (){
		if (GameManagerScript.categoryNum == 1){
			return RecipesCategory1Limit;
		}else if (GameManagerScript.categoryNum == 2){
			return RecipesCategory2Limit;
		}
		return 0;
	}

	private void ReadCategoryAndLevelTierData (){

		string filePath = configFilename;

		// The path rule here must match the one in WriteCategoryAndLevelTierData, or the file
		// written there would not be found here.
		if (Application.platform == RuntimePlatform.Android)
		{
			filePath = Application.persistentDataPath + "/" + configFilename;
		}
		if (!File.Exists (filePath)){
			// On a first run the file is created from the current fields, and those fields are
			// kept as they are.
			WriteCategoryAndLevelTierData ();
		}
		else
		{
			XmlDocument xmlDoc = new XmlDocument();
			// With no resolver set, external DTDs and entities referenced by the file are not
			// fetched while loading.
			xmlDoc.XmlResolver = null;
			xmlDoc.Load(filePath);

			if(xmlDoc!= null)
			{
				XmlElement xmlElement = xmlDoc.DocumentElement;						
				XmlNodeList xmlNL = xmlElement.ChildNodes;
				// The foreach casts every child node to XmlElement, so the root may hold only
				// elements; a comment or text node fails the cast. Unknown element names are
				// skipped.
				foreach(XmlElement xe in xmlNL)
				{					
					if(xe.Name == "Category")
					{
						// GetAttribute returns an empty string when the attribute is missing, and
						// int.Parse then throws, which stops reading the remaining elements.
						categoryUnlock = int.Parse(xe.GetAttribute("Unlock"));
					}
					else if(xe.Name == "RecipesCategory1")
					{
						RecipesCategory1Limit = int.Parse(xe.GetAttribute("Limit"));
					}
					else if(xe.Name == "RecipesCategory2")
					{
						RecipesCategory2Limit = int.Parse(xe.GetAttribute("Limit"));
					}
					else if(xe.Name == "Level1")
					{
						// Example: <Level1 Tiers="3"/> stores 3 in levelTiers[0].
						levelTiers[0] = int.Parse(xe.GetAttribute("Tiers"));
					}
					else if(xe.Name == "Level2")
					{
						levelTiers[1] = int.Parse(xe.GetAttribute("Tiers"));
					}
					else if(xe.Name == "Level3")
					{
						levelTiers[2] = int.Parse(xe.GetAttribute("Tiers"));
					}
					else if(xe.Name == "Level4")
					{
						levelTiers[3] = int.Parse(xe.GetAttribute("Tiers"));
					}
					else if(xe.Name == "Level5")
					{
						levelTiers[4] = int.Parse(xe.GetAttribute("Tiers"));
					}
					else if(xe.Name == "Level6")
					{
						levelTiers[5] = int.Parse(xe.GetAttribute("Tiers"));
					}
					else if(xe.Name == "Level7")
					{
						levelTiers[6] = int.Parse(xe.GetAttribute("Tiers"));
					}
					else if(xe.Name == "Level8")
					{
						levelTiers[7] = int.Parse(xe.GetAttribute("Tiers"));
					}
					else if(xe.Name == "Level9")
					{
						levelTiers[8] = int.Parse(xe.GetAttribute("Tiers"));
					}
					else if(xe.Name == "Level10")
					{
						levelTiers[9] = int.Parse(xe.GetAttribute("Tiers"));
					}
					else if(xe.Name == "Level11")
					{
						levelTiers[10] = int.Parse(xe.GetAttribute("Tiers"));
					}
					else if(xe.Name == "Level12")
					{
						levelTiers[11] = int.Parse(xe.GetAttribute("Tiers"));
					}
					else if(xe.Name == "Level13")
					{
						levelTiers[12] = int.Parse(xe.GetAttribute("Tiers"));
					}
					else if(xe.Name == "Level14")
					{
						levelTiers[13] = int.Parse(xe.GetAttribute("Tiers"));
					}
					else if(xe.Name == "Level15")
					{
						levelTiers[14] = int.Parse(xe.GetAttribute("Tiers"));
					}
					else if(xe.Name == "Level16")
					{
						levelTiers[15] = int.Parse(xe.GetAttribute("Tiers"));
					}
					else if(xe.Name == "Level17")
					{
						levelTiers[16] = int.Parse(xe.GetAttribute("Tiers"));
					}
					else if(xe.Name == "Level18")
					{
						levelTiers[17] = int.Parse(xe.GetAttribute("Tiers"));
					}
					else if(xe.Name == "Level19")
					{
						levelTiers[18] = int.Parse(xe.GetAttribute("Tiers"));
					}
					else if(xe.Name == "Level20")
					{
						levelTiers[19] = int.Parse(xe.GetAttribute("Tiers"));
					}
				}
			}
		}
	}

	/// <summary>
	/// Builds the XML in memory and overwrites the file at the same path the reader uses. Element
	/// order here does not matter to the reader, which matches by name.
	/// </summary>
	public void WriteCategoryAndLevelTierData ()
	{
		string filePath = configFilename;
		if (Application.platform == RuntimePlatform.Android)
		{
			filePath = Application.persistentDataPath + "/" + configFilename;
		}

		XmlDocument xmlDoc = new XmlDocument ();
		xmlDoc.LoadXml ("<item><name>wrench</name></item>");
		// RemoveAll clears the children and attributes of the parsed root, leaving an empty <item>
		// element as the document root.
		xmlDoc.DocumentElement.RemoveAll ();

		XmlElement CategoryElem = xmlDoc.CreateElement ("Category");
		CategoryElem.SetAttribute ("Unlock", categoryUnlock.ToString ());
		xmlDoc.DocumentElement.AppendChild (CategoryElem);

		XmlElement Category1Elem = xmlDoc.CreateElement ("RecipesCategory1");
		Category1Elem.SetAttribute ("Limit", RecipesCategory1Limit.ToString ());
		xmlDoc.DocumentElement.AppendChild (Category1Elem);

		XmlElement Category2Elem = xmlDoc.CreateElement ("RecipesCategory2");
		Category2Elem.SetAttribute ("Limit", RecipesCategory2Limit.ToString ());
		xmlDoc.DocumentElement.AppendChild (Category2Elem);

		XmlElement Level1Elem = xmlDoc.CreateElement ("Level1");
		// Writes levelTiers[0] as element Level1; the pattern continues up to index 19 as Level20.
		Level1Elem.SetAttribute ("Tiers", levelTiers [0].ToString ());
		xmlDoc.DocumentElement.AppendChild (Level1Elem);

		XmlElement Level2Elem = xmlDoc.CreateElement ("Level2");
		Level2Elem.SetAttribute ("Tiers", levelTiers [1].ToString ());
		xmlDoc.DocumentElement.AppendChild (Level2Elem);

		XmlElement Level3Elem = xmlDoc.CreateElement ("Level3");
		Level3Elem.SetAttribute ("Tiers", levelTiers [2].ToString ());
		xmlDoc.DocumentElement.AppendChild (Level3Elem);

		XmlElement Level4Elem = xmlDoc.CreateElement ("Level4");
		Level4Elem.SetAttribute ("Tiers", levelTiers [3].ToString ());
		xmlDoc.DocumentElement.AppendChild (Level4Elem);

		XmlElement Level5Elem = xmlDoc.CreateElement ("Level5");
		Level5Elem.SetAttribute ("Tiers", levelTiers [4].ToString ());
		xmlDoc.DocumentElement.AppendChild (Level5Elem);

		XmlElement Level6Elem = xmlDoc.CreateElement ("Level6");
		Level6Elem.SetAttribute ("Tiers", levelTiers [5].ToString ());
		xmlDoc.DocumentElement.AppendChild (Level6Elem);

		XmlElement Level7Elem = xmlDoc.CreateElement ("Level7");
		Level7Elem.SetAttribute ("Tiers", levelTiers [6].ToString ());
		xmlDoc.DocumentElement.AppendChild (Level7Elem);

		XmlElement Level8Elem = xmlDoc.CreateElement ("Level8");
		Level8Elem.SetAttribute ("Tiers", levelTiers [7].ToString ());
		xmlDoc.DocumentElement.AppendChild (Level8Elem);

		XmlElement Level9Elem = xmlDoc.CreateElement ("Level9");
		Level9Elem.SetAttribute ("Tiers", levelTiers [8].ToString ());
		xmlDoc.DocumentElement.AppendChild (Level9Elem);

		XmlElement Level10Elem = xmlDoc.CreateElement ("Level10");
		Level10Elem.SetAttribute ("Tiers", levelTiers [9].ToString ());
		xmlDoc.DocumentElement.AppendChild (Level10Elem);

		XmlElement Level11Elem = xmlDoc.CreateElement ("Level11");
		Level11Elem.SetAttribute ("Tiers", levelTiers [10].ToString ());
		xmlDoc.DocumentElement.AppendChild (Level11Elem);

		XmlElement Level12Elem = xmlDoc.CreateElement ("Level12");
		Level12Elem.SetAttribute ("Tiers", levelTiers [11].ToString ());
		xmlDoc.DocumentElement.AppendChild (Level12Elem);

		XmlElement Level13Elem = xmlDoc.CreateElement ("Level13");
		Level13Elem.SetAttribute ("Tiers", levelTiers [12].ToString ());
		xmlDoc.DocumentElement.AppendChild (Level13Elem);

		XmlElement Level14Elem = xmlDoc.CreateElement ("Level14");
		Level14Elem.SetAttribute ("Tiers", levelTiers [13].ToString ());
		xmlDoc.DocumentElement.AppendChild (Level14Elem);

		XmlElement Level15Elem = xmlDoc.CreateElement ("Level15");
		Level15Elem.SetAttribute ("Tiers", levelTiers [14].ToString ());
		xmlDoc.DocumentElement.AppendChild (Level15Elem);

		XmlElement Level16Elem = xmlDoc.CreateElement ("Level16");
		Level16Elem.SetAttribute ("Tiers", levelTiers [15].ToString ());
		xmlDoc.DocumentElement.AppendChild (Level16Elem);

		XmlElement Level17Elem = xmlDoc.CreateElement ("Level17");
		Level17Elem.SetAttribute ("Tiers", levelTiers [16].ToString ());
		xmlDoc.DocumentElement.AppendChild (Level17Elem);

		XmlElement Level18Elem = xmlDoc.CreateElement ("Level18");
		Level18Elem.SetAttribute ("Tiers", levelTiers [17].ToString ());
		xmlDoc.DocumentElement.AppendChild (Level18Elem);

		XmlElement Level19Elem = xmlDoc.CreateElement ("Level19");
		Level19Elem.SetAttribute ("Tiers", levelTiers [18].ToString ());
		xmlDoc.DocumentElement.AppendChild (Level19Elem);

		XmlElement Level20Elem = xmlDoc.CreateElement ("Level20");
		Level20Elem.SetAttribute ("Tiers", levelTiers [19].ToString ());
		xmlDoc.DocumentElement.AppendChild (Level20Elem);
		// Save replaces any existing file at filePath.
		xmlDoc.Save (filePath);
	}
}
