/*
 * Shows a pause overlay toggled by Escape. Pausing sends gyro_disable, pauses audio and sets
 * timeScale to 0. Escape again, or the resume button, restores all three. The menu button restores
 * them too before loading the Menu scene.
 */
using System;
using UnityEngine;

[Serializable]
public class PauseGyroAutoD : MonoBehaviour
{
	private bool isgp;

	private bool en_sound;

	private bool en_audio;

	private float native_width;

	private float native_height;

	public Texture gp_tex;

	public GUIStyle resume;

	public GUIStyle menu_btn;

	public PauseGyroAutoD()
	{
		native_width = 1280;
		native_height = 800;
	}

	public virtual void Start()
	{
		en_audio = true;
	}

	public virtual void OnGUI()
	{
		float x;
		float num;
		// The GUI is laid out on a 1280x800 canvas and stretched to the screen. On 1920x1080 the
		// scale is 1.5 by 1.35, so the texture drawn around 640,400 stays centred.
		x = ((float)Screen.width) / native_width;
		num = ((float)Screen.height) / native_height;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(x, num, 1));
		// OnGUI keeps running while timeScale is 0, so these buttons still respond during the
		// pause.
		if (isgp)
		{
			GUI.DrawTexture(new Rect(640 - gp_tex.width / 2, 400 - gp_tex.height / 2, gp_tex.width, gp_tex.height), gp_tex);
			if (GUI.Button(new Rect(450, 350, 387, 132), string.Empty, menu_btn))
			{
				gameObject.SendMessage("gyro_enable");
				AudioListener.pause = false;
				Time.timeScale = (float)1;
				Application.LoadLevel("Menu");
			}
			if (GUI.Button(new Rect(450, 490, 387, 132), string.Empty, resume))
			{
				gameObject.SendMessage("gyro_enable");
				Time.timeScale = (float)1;
				AudioListener.pause = false;
				isgp = false;
			}
		}
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape)) if (isgp)
			{
				Time.timeScale = (float)1;
				AudioListener.pause = false;
				gameObject.SendMessage("gyro_enable");
				isgp = false;
			}
			else
			{
				gameObject.SendMessage("gyro_disable");
				if (en_audio) AudioListener.pause = true;
				Time.timeScale = (float)0;
				isgp = true;
			}
	}
}
