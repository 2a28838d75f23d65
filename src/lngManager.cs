using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class lngManager : MonoBehaviour
{
	//All texts of lng.txt: a line a key, a column a language, named in the first line
	private static string[] languageNames;
	private static Dictionary<string, string[]> texts;

	public string ReadTextValuesFromLangFile(Languages lang, string key)
	{
		if (texts == null){
			ReadLangFile();
		}
		int column = System.Array.IndexOf(languageNames, lang.ToString());
		//No language saved yet: English
		if (column < 1){
			column = System.Array.IndexOf(languageNames, "English");
		}
		return texts[key][column];
	}

	private static void ReadLangFile(){
		texts = new Dictionary<string, string[]>();
		using (StreamReader reader = new StreamReader(typeof(lngManager).Assembly.GetManifestResourceStream("lng.txt"))){
			languageNames = reader.ReadLine().Split('\t');
			string line;
			while ((line = reader.ReadLine()) != null){
				string[] values = line.Split('\t');
				texts[values[0]] = values;
			}
		}
	}
}
