/*
 * Loads translation pairs for the chosen language and looks them up by key. Awake first reads the
 * _sprachwahl resource, which either fixes one language or allows a choice. In multi mode the
 * language comes from PlayerPrefs and defaults to deutsch. Awake then loads _<language>/in_game
 * into parallel arrays that _LANG scans. GetConfig separately reads one key from a
 * semicolon-separated file on disk.
 */
using System; using System.Collections; using System.IO; using Boo.Lang; using Boo.Lang.Runtime; using UnityEngine; using UnityScript.Lang; 

[System.Serializable]
public class LanguageScript : MonoBehaviour
{
    public string sel_language;
    public string lang_pfad;
    /// <summary>
    /// Parallel arrays indexed from 1 with slot 0 unused, so 999 entries fit.
    /// </summary>
    private string[] lang_variable = new string[1000];
    private string[] lang_uebersetzung = new string[1000];
    private int lang_anzahl = 0;
    public bool multi_language = true;
    public virtual void Awake()
    {
        this.Get_ConfigSprache();
        if (this.multi_language)
        {
            this.sel_language = PlayerPrefs.GetString("language");
            // An unset key reads as empty, so the first run falls back to deutsch.
            if (this.sel_language == string.Empty)
                this.sel_language = "deutsch";
        }
        this.lang_pfad = RuntimeServices.op_Addition("_", this.sel_language);
        Debug.Log(RuntimeServices.op_Addition("language: ", this.sel_language));
        this.GetLanguage();
        PlayerPrefs.SetString("language", this.sel_language);
    }

    public virtual void Get_ConfigSprache()
    {
        TextAsset textAsset = (TextAsset)Resources.Load("_sprachwahl");
        Debug.Log(RuntimeServices.op_Addition("*** cfg_sprache: ", textAsset.text));
        string[] cfg_sprache = textAsset.text.Split(new char[]{';'});
        // Only the first semicolon field matters: naming one of the three languages selects it and
        // clears multi_language.
        if (cfg_sprache[0] == "multi")
        {
            this.multi_language = true;
            Debug.Log("*** multi");
        }
        if (cfg_sprache[0] == "deutsch")
            this.sel_language = "deutsch";
        if (cfg_sprache[0] == "englisch")
            this.sel_language = "englisch";
        if (cfg_sprache[0] == "franzoesisch")
            this.sel_language = "franzoesisch";
        if (this.sel_language == cfg_sprache[0])
            this.multi_language = false;
    }

    public virtual string _LANG(string was)
    {
        string uebersetzung = string.Empty;
        // Linear search where the first matching key wins, so duplicate keys resolve to the
        // earliest line.
        for (var i = 1; i <= this.lang_anzahl; i++)
        {
            if (this.lang_variable[RuntimeServices.NormalizeArrayIndex(this.lang_variable, i)] == was)
            {
                uebersetzung = this.lang_uebersetzung[RuntimeServices.NormalizeArrayIndex(this.lang_uebersetzung, i)].ToString();
                break;
            }
        }
        // A missing key, or one with an empty translation, is logged and returned as empty.
        if (uebersetzung == string.Empty)
            Debug.Log(RuntimeServices.op_Addition("ERROR Uebersetzung: ", was));
        return uebersetzung;
    }

    public virtual void GetLanguage()
    {
        this.lang_anzahl = 0;
        string datei = RuntimeServices.op_Addition(this.lang_pfad, "/in_game");
        TextAsset textAsset = (TextAsset)Resources.Load(datei);
        string[] zeilen = textAsset.text.Split(new char[]{'\n'});
        for (var i = 0; i < Extensions.get_length(zeilen); i++)
        {
            // Lines of three characters or fewer are skipped, and longer ones must contain a
            // semicolon because eintrag[1] is read; splitting only on \n leaves a \r at the end of
            // each translation in CRLF files.
            if (Extensions.get_length(zeilen[RuntimeServices.NormalizeArrayIndex(zeilen, i)]) > 3)
            {
                string[] eintrag = zeilen[RuntimeServices.NormalizeArrayIndex(zeilen, i)].Split(new char[]{';'});
                this.lang_anzahl++;
                this.lang_variable[RuntimeServices.NormalizeArrayIndex(this.lang_variable, this.lang_anzahl)] = eintrag[0];
                this.lang_uebersetzung[RuntimeServices.NormalizeArrayIndex(this.lang_uebersetzung, this.lang_anzahl)] = eintrag[1];
            }
        }
    }

    public virtual string GetConfig(string wo, string was)
    {
        try
        {
            StreamReader streamReader = new StreamReader(wo);
            string wert = string.Empty;
            string zeile = streamReader.ReadLine();
            // Stops at the first line whose first field equals was, so the line "volume;5" with
            // was "volume" returns "5".
            while (zeile != null && wert == string.Empty)
            {
                string[] eintrag = zeile.Split(new char[]{';'});
                if (eintrag[0] == was)
                    wert = eintrag[1];
                zeile = streamReader.ReadLine();
            }
            streamReader.Close();
            return wert;
        }
        catch (Exception)
        {
            Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Konnte Datei ", wo), " nicht lesen!"));
            return string.Empty;
        }
    }

    public virtual void Main()
    {
    }
}
