using System; using Boo.Lang; using Boo.Lang.Runtime; using UnityEngine; using UnityScript.Lang; 

[System.Serializable]
public class KupplungScript : MonoBehaviour
{
    public int truck_nr = 0;
    private object truckScript;
    public virtual void Awake()
    {
        this.truckScript = GameObject.Find("_MAIN").GetComponent(typeof(Truck_Script));
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        Debug.Log(RuntimeServices.op_Addition("Trucker Trigger ... ", other.name));
        if (null == other.transform.parent)
            return;
        if (other.transform.name != "kupplung")
            return;
        Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("*** TriggerEnter this: ", this.gameObject.name), " other: "), other.transform.parent.name));
        string text = other.transform.parent.name;
        if (Extensions.get_length(text) > 7 && text.Substring(0, 7) == "trailer")
        {
            var num = UnityBuiltins.parseInt(text.Substring(Extensions.get_length(text) - 1, 1));
            UnityRuntimeServices.Invoke(this.truckScript, "Check_Kupplung", new object[]{this.truck_nr, num}, typeof(MonoBehaviour));
        }
        if (Extensions.get_length(text) > 5 && text.Substring(0, 5) == "truck")
        {
            this.truck_nr = UnityBuiltins.parseInt(text.Substring(Extensions.get_length(text) - 1, 1));
            string text2 = this.transform.parent.name;
            Debug.Log(RuntimeServices.op_Addition("this_par: ", text2));
            var num2 = UnityBuiltins.parseInt(text2.Substring(Extensions.get_length(text2) - 1, 1));
            UnityRuntimeServices.Invoke(this.truckScript, "Check_Kupplung", new object[]{this.truck_nr, num2}, typeof(MonoBehaviour));
        }
    }

    public virtual void Main()
    {
    }
}
