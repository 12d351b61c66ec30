using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class IniLoader
{
    /// <summary>
    /// Section name to key/value map, filled once on the first read. Both lookups are
    /// case-sensitive.
    /// </summary>
    static Dictionary<string, Dictionary<string, string>> IniDictionary = new Dictionary<string, Dictionary<string, string>>();
    static bool Initialized = false;

    static bool FirstRead()
    {
        string macPath = "/Users/pilot/Documents/settings.ini";
        string windowsPath = "settings.ini";
        // The absolute path wins when it exists. Otherwise the relative name resolves against the
        // working directory.
        string configIni = File.Exists(macPath) ? macPath : windowsPath;

        if (File.Exists(configIni))
        {
            Debug.Log(string.Format("Found file {0}", configIni));
            var lines = File.ReadAllLines(configIni);
            string Section = "";
            string Key = "";
            string Value = "";

            //parse lines
            foreach (string rawItem in lines)
            {
                string item = rawItem.Trim();
                //ESCAPE OF BLANK LINES
                if (item.Length == 0) continue;
                Debug.Log(string.Format("Line length {0}", item.Length));
                //SECTION
                if (item.StartsWith("[") && item.EndsWith("]"))
                {
                    // Only the brackets are removed: "[ Compass ]" gives the section " Compass ".
                    Section = item.Substring(1, item.Length - 2);
                }
                else
                {
                    string[] Key_Value = item.Split('=');
                    Key = Key_Value[0].Trim();
                    // Every non-section line needs an '='. Text after a second '=' is dropped.
                    Value = Key_Value[1].Trim();
                }

                //PopulateIni gets executed only after finding Key and Value, never before or it will populate with a null key or value

                if (Section == "" || Key == "" || Value == "") continue;
                Debug.Log(string.Format("Reading config - found Section {0} Key {1} Value {2} ", Section, Key, Value));

                // A later duplicate of a key in the same section overwrites the earlier value.
                PopulateIni(Section, Key, Value);
            }

        }
        else
        {
            Debug.Log(string.Format("Could not find file {0}", configIni));
        }

        // Always true, even when no file was found. The file is then never looked for again, and
        // every lookup returns null.
        return true;
    }

    static void PopulateIni(string _Section, string _Key, string _Value)
    {
        if (IniDictionary.ContainsKey(_Section))
        {
            //it's an EXISTING VALUE assign it!
            if (IniDictionary[_Section].ContainsKey(_Key)) IniDictionary[_Section][_Key] = _Value;
            else
                IniDictionary[_Section].Add(_Key, _Value);
        }
        else
        {
            //create new section with a new value but inside a new dictionary
            Dictionary<string, string> subIni = new Dictionary<string, string>();
            subIni.Add(_Key, _Value);
            IniDictionary.Add(_Section, subIni);
        }
    }

    /// <summary>
    /// Returns null when the section or the key is absent. The first call loads the file.
    /// </summary>
    public static string IniReadValue(string _Section, string _Key)
    {
        Debug.Log(string.Format("Searching Section {0} Key {1} ", _Section, _Key));
        //first time!
        if (!Initialized) Initialized = FirstRead();
       
        if (IniDictionary.ContainsKey(_Section))
        {
            Debug.Log(string.Format("Dictionary contains key {0} ", _Section));
            if (IniDictionary[_Section].ContainsKey(_Key)) return IniDictionary[_Section][_Key];
        }
        else
        {
            Debug.Log(string.Format("Dictionary does not contain key {0} ", _Section));
        }
        return null;
    }
}
