using System; using System.Collections; using System.IO; using Boo.Lang; using Boo.Lang.Runtime; using UnityEngine; using UnityScript.Lang; 

[System.Serializable]
public class LanguageScript : MonoBehaviour
{
    public string sel_language;
    public string lang_pfad;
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
        string[] array = textAsset.text.Split(new char[]{';'});
        if (array[0] == "multi")
        {
            this.multi_language = true;
            Debug.Log("*** multi");
        }
        if (array[0] == "deutsch")
            this.sel_language = "deutsch";
        if (array[0] == "englisch")
            this.sel_language = "englisch";
        if (array[0] == "franzoesisch")
            this.sel_language = "franzoesisch";
        if (this.sel_language == array[0])
            this.multi_language = false;
    }

    public virtual string _LANG(string was)
    {
        string text = string.Empty;
        for (var i = 1; i <= this.lang_anzahl; i++)
        {
            if (this.lang_variable[RuntimeServices.NormalizeArrayIndex(this.lang_variable, i)] == was)
            {
                text = this.lang_uebersetzung[RuntimeServices.NormalizeArrayIndex(this.lang_uebersetzung, i)].ToString();
                break;
            }
        }
        if (text == string.Empty)
            Debug.Log(RuntimeServices.op_Addition("ERROR Uebersetzung: ", was));
        return text;
    }

    public virtual void GetLanguage()
    {
        this.lang_anzahl = 0;
        string text = RuntimeServices.op_Addition(this.lang_pfad, "/in_game");
        TextAsset textAsset = (TextAsset)Resources.Load(text);
        string[] array = textAsset.text.Split(new char[]{'\n'});
        for (var i = 0; i < Extensions.get_length(array); i++)
        {
            if (Extensions.get_length(array[RuntimeServices.NormalizeArrayIndex(array, i)]) > 3)
            {
                string[] array2 = array[RuntimeServices.NormalizeArrayIndex(array, i)].Split(new char[]{';'});
                this.lang_anzahl++;
                this.lang_variable[RuntimeServices.NormalizeArrayIndex(this.lang_variable, this.lang_anzahl)] = array2[0];
                this.lang_uebersetzung[RuntimeServices.NormalizeArrayIndex(this.lang_uebersetzung, this.lang_anzahl)] = array2[1];
            }
        }
    }

    public virtual string GetConfig(string wo, string was)
    {
        try
        {
            StreamReader streamReader = new StreamReader(wo);
            string text = string.Empty;
            string text2 = streamReader.ReadLine();
            while (text2 != null && text == string.Empty)
            {
                string[] array = text2.Split(new char[]{';'});
                if (array[0] == was)
                    text = array[1];
                text2 = streamReader.ReadLine();
            }
            streamReader.Close();
            return text;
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
