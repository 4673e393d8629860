/*
 * Left Shift+S saves one screenshot under the next free numbered name in the save folder. Left
 * Shift+V toggles recording numbered frames into the video folder at about 15 per second.
 */
using UnityEngine;
using System.Collections;
using System.IO;
 
[System.Serializable]
public class ScreenshotScript : MonoBehaviour
{
  private int		screen_nr =1;
  
  private bool	video_rec = false;
  private int		video_frame = 1;
  private float	video_timer =0f;
  
  /// <summary>
  /// Set only while Init_Screenshot is running, which covers half a second on each side of the
  /// capture.
  /// </summary>
  private bool	make_screenshot= false;
  private int		screenshot_timer =0;

  public void Update()
  {
    if (Input.GetKey("left shift") && Input.GetKeyDown("s")) StartCoroutine(Init_Screenshot());
    if (Input.GetKey("left shift") && Input.GetKeyDown("v"))
    {
      if(video_rec) video_rec = false; else video_rec = true;
    }
    
    if(video_rec) video_recording();
  }
  
  public IEnumerator Init_Screenshot()
  {
    make_screenshot = true;
    yield return new WaitForSeconds(0.5f);
    Make_Screenshot();
    yield return new WaitForSeconds(0.5f);
    make_screenshot = false;
  }

  public void Make_Screenshot()
  {
    int nr = 1;
    bool filesearch = false;
    string datei = null;

    // Tries opening screen0001.png, screen0002.png and so on; the first name that fails to open is
    // used. "d4" pads to four digits, so 12 becomes 0012.
    while(filesearch != true)
    {
      string nummer = nr.ToString("d4");
      datei = "save/" + "screen" + nummer + ".png";
      try
      {
	if(filesearch != true)
	{
	  StreamReader sr = new StreamReader(datei);
	  sr.Close(); nr ++;
	}
      }catch(System.Exception)
      {
	filesearch = true;
      }
    }
    Debug.Log("Make Screenshot() " + datei);
    Application.CaptureScreenshot(datei);
  }
  
  public void video_recording()
  {
    if(Time.time > video_timer)
    {
      // The counter rises before the capture, so the first frame is video0002.png.
      video_frame ++;
      string video_screenshot = "video/" + "video"+ video_frame.ToString("d4") + ".png";
      Application.CaptureScreenshot(video_screenshot);
      // 0.0667 s is about 15 frames per second, limited by the game's frame rate.
      video_timer = Time.time + 0.0667f;
      Debug.Log("video_rec " + video_screenshot);
    }
  }
}
