/*
 * Handles the coupling trigger between trucks and trailers. It reacts only when a collider named
 * kupplung that has a parent enters. The parent's name prefix decides the case. The single
 * trailing digit of a name becomes a truck or trailer number, which is passed to Check_Kupplung on
 * the _MAIN object's Truck_Script through late-bound invocation.
 */
using System; using Boo.Lang; using Boo.Lang.Runtime; using UnityEngine; using UnityScript.Lang; 

[System.Serializable]
public class KupplungScript : MonoBehaviour
{
    /// <summary>
    /// Overwritten when a truck's coupling enters; otherwise it keeps the inspector value.
    /// </summary>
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
        string other_name = other.transform.parent.name;
        // Requires a name longer than 7 characters with a trailer prefix, so "trailer3" yields
        // trailer 3; only the last character is parsed, so "trailer12" yields 2.
        if (Extensions.get_length(other_name) > 7 && other_name.Substring(0, 7) == "trailer")
        {
            var anhaenger = UnityBuiltins.parseInt(other_name.Substring(Extensions.get_length(other_name) - 1, 1));
            UnityRuntimeServices.Invoke(this.truckScript, "Check_Kupplung", new object[]{this.truck_nr, anhaenger}, typeof(MonoBehaviour));
        }
        if (Extensions.get_length(other_name) > 5 && other_name.Substring(0, 5) == "truck")
        {
            this.truck_nr = UnityBuiltins.parseInt(other_name.Substring(Extensions.get_length(other_name) - 1, 1));
            // In this case the trailer number is taken from the last digit of this object's own
            // parent name.
            string this_par = this.transform.parent.name;
            Debug.Log(RuntimeServices.op_Addition("this_par: ", this_par));
            var anhaenger = UnityBuiltins.parseInt(this_par.Substring(Extensions.get_length(this_par) - 1, 1));
            UnityRuntimeServices.Invoke(this.truckScript, "Check_Kupplung", new object[]{this.truck_nr, anhaenger}, typeof(MonoBehaviour));
        }
    }

    public virtual void Main()
    {
    }
}
