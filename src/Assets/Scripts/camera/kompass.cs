/*
 * Draws a compass in the top-right corner of the screen. Start creates a marker object far along
 * negative Z and loads the dial and needle textures. OnGUI then draws the dial, and draws the
 * needle rotated by the main camera's yaw. Update calls an empty refresh method at most every half
 * second.
 */
using System; using Boo.Lang; using UnityEngine; using UnityScript.Lang; 

[System.Serializable]
public class KompassScript : MonoBehaviour
{
    private float kompass_timer = 0f;
    private GameObject nordpol;
    private Texture2D texKompass;
    private Texture2D texNadel;
    private Rect drawRect;
    private int drawBreite = 100;
    public virtual void Start()
    {
        this.Create_Nordpol();
        this.Init_Kompass();
    }

    public virtual void Update()
    {
        if (Time.time > this.kompass_timer)
        {
            this.Update_Kompass();
            this.kompass_timer = Time.time + 0.5f;
        }
    }

    public virtual void OnGUI()
    {
        this.Draw_Kompass();
    }

    public virtual void Update_Kompass()
    {
    }

    public virtual void Draw_Kompass()
    {
        var winkel = Camera.main.transform.rotation.eulerAngles.y;
        GUI.DrawTexture(this.drawRect, this.texKompass);
        // The 50-pixel offset is half of drawBreite's default of 100, so the pivot lands on the
        // rect centre only at that width.
        var mitte_x = this.drawRect.x + 50f;
        var mitte_y = this.drawRect.y + 50f;
        GUIUtility.RotateAroundPivot(winkel, new Vector2(mitte_x, mitte_y));
        GUI.DrawTexture(this.drawRect, this.texNadel);
        // Resets the GUI matrix so that later OnGUI drawing is not rotated.
        GUI.matrix = Matrix4x4.identity;
    }

    public virtual void Create_Nordpol()
    {
        this.nordpol = new GameObject("NORDPOL");
        this.nordpol.transform.position = new Vector3(0f, 0f, -10000f);
    }

    public virtual void Init_Kompass()
    {
        this.texKompass = (Texture2D)Resources.Load("gfx/kompass");
        this.texNadel = (Texture2D)Resources.Load("gfx/kompass_nadel");
        // Screen width minus 100 minus a 10-pixel margin, so on a 1280-wide screen the rect starts
        // at x 1170, y 10.
        this.drawRect = new Rect((Screen.width - this.drawBreite) - 10, 10f, this.drawBreite, this.drawBreite);
    }

    public virtual void Main()
    {
    }
}
