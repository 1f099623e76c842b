/*
 * Draws a main menu with Unity's immediate-mode GUI, lets the player toggle VR, gyro and manual
 * options, and starts the "GamePlay" scene. Paired bool fields decide which button style is drawn.
 * Pressing play turns the current combination into an "insan_cond" value from 1 to 6 in
 * PlayerPrefs, shows a loading texture and runs a coroutine that loads the scene. Escape opens an
 * exit dialog that either quits or returns to the menu. OnGUI runs on every GUI event, so the bool
 * fields carry all state between calls.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class mainGUI : MonoBehaviour{
	private Ray ray ;
	private RaycastHit rayCastHit  ;
	public  GameObject cam;
	public  Texture main;
	public  Texture lod;
	public  Texture loading;
	public Texture exit;
	
	private  bool isload;
	private  bool isload1;
	/// <summary>
	/// Gates the main menu. Escape clears it and the dialog's "no" button sets it again.
	/// </summary>
	private  bool isload3 = true;
	private  bool isload5;
	/// <summary>
	/// isload6 and isload5 choose whether the VR or VR_Hover style is drawn in the same rectangle,
	/// and a click swaps them.
	/// </summary>
	private  bool isload6 = true;
	private  bool isload7 = true;
	private  bool isload8;
	private  bool isload9;
	/// <summary>
	/// isload9 and isload10 pair the same way for the manual button. The hover style is shown
	/// first.
	/// </summary>
	private  bool isload10 = true;
	private  bool isload11;
	
	public GUIStyle play;
	public GUIStyle moreapps;
	
	public GUIStyle yes;
	public GUIStyle no;
	
	public GUIStyle VR;
	public GUIStyle VR_Hover;
	
	public GUIStyle gyro;
	public GUIStyle gyrohover;
	
	public GUIStyle manual;
	public GUIStyle manualhover;
	
	/// <summary>
	/// Reference resolution. AutoResize scales the GUI matrix so every hard-coded Rect is laid out
	/// on this 1280x800 canvas.
	/// </summary>
	public int width = 1280;
	public int height = 800;
	public int button_width =  389;
	public int button_height =  128;


	public void Start (){}

	public void Update (){
		// GetKey is true on every frame the key is held, so the same flags are set again each
		// frame.
		if (Input.GetKey(KeyCode.Escape)) {
			isload1 = true;
			isload3 = false;
		}
	}

	public void OnGUI (){
		AutoResize(width, height);

		// Conditions 1–2 set isload and 3–6 set isload11. Either one replaces the menu until the
		// scene changes.
		if (isload11)
			GUI.DrawTexture(new Rect(0,0,1280,800),loading);		
		else if (isload)
			GUI.DrawTexture(new Rect(0,0,1280,800),lod);			
		else if(isload3) {
			// Example: if main is 1200 wide, x = 1280/1.5 − 1200/1.5 ≈ 853.3 − 800 = 53.3.
			GUI.DrawTexture(new Rect(width / 1.5f - main.width / 1.5f, height / 2.3f - main.height / 2.3f, main.width-70,main.height-70),main);
			
			if (isload6) {
				if (GUI.Button(new Rect(180,520,328,146),"",VR)){
					isload6 = false;
					isload5 = true;
					isload7 = false;
					isload8 = true;				
				}				
			}
			
			
			if (isload5) {
				if (GUI.Button(new Rect(180,520,328,146),"",VR_Hover)){
					isload5 = false;
					isload6 = true;
					isload7 = true;	
					isload8 = false;
				}				
			}			
			
			if (isload7) {
				if (GUI.Button(new Rect(520,520,239,146),"",gyro)){
					isload7 = false;
					isload8 = true;
					isload5 = true;
					isload6 = false;
				}				
			}
			
			if (isload8) {
				if (GUI.Button(new Rect(520,520,239,146),"",gyrohover)){
					isload7 = true;
					isload8 = false;
				}				
			}	
			
			if (isload9) {
				if (GUI.Button(new Rect(820,530,370,125),"",manual)){
					isload9 = false;
					isload10 = true;				
				}				
			}
			
			if (isload10) {
				if (GUI.Button(new Rect(820,530,370,125),"",manualhover)){
					isload10 = false;
					isload9 = true;
				}				
			}
			
			
			// With the starting flags (isload6, isload7 and isload10 true), this stores condition
			// 2.
			if (GUI.Button(new Rect(280,674,button_width,button_height),"",play)) {


					if (isload6 && isload7 && isload9) {
						PlayerPrefs.SetInt("insan_cond",1);
                        StartCoroutine_Auto(Application_Loader());
                        isload = true;				
					}	
				
			
					if (isload6 && isload7 && isload10){
						PlayerPrefs.SetInt("insan_cond",2);
                        StartCoroutine_Auto(Application_Loader());
                        isload = true;				
					}						
					
					
					if (isload5 && isload7 && isload9){
						PlayerPrefs.SetInt("insan_cond",3);
                        StartCoroutine_Auto(Application_Loader());
                        isload11 = true;
					}	
					
					if (isload5 && isload7 && isload10){
						PlayerPrefs.SetInt("insan_cond",4);
                        StartCoroutine_Auto(Application_Loader());
                        isload11 = true;
					}						
					
					if (isload5 && isload8 && isload9){
						PlayerPrefs.SetInt("insan_cond",5);
                        StartCoroutine_Auto(Application_Loader());
                        isload11 = true;
					}	
					
					if (isload5 && isload8 && isload10){
						PlayerPrefs.SetInt("insan_cond",6);
                        StartCoroutine_Auto(Application_Loader());
                        isload11 = true;
					}															

		}
				
			if (GUI.Button(new Rect(680,674,button_width,button_height),"",moreapps)){
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
			}			
		}
		
		if (isload1) {
			// Integer division: 1280/4 = 320, so the dialog's position depends on main's size.
			GUI.DrawTexture(new Rect(width / 4 - main.width / 4+30, height / 4 - main.height / 4 + 20, 1000,490),exit);
			if(GUI.Button (new Rect (width / 4 - main.width / 4 + 360,  height / 4 - main.height / 4 + 230, 390, 124),"", yes)){
				PlayerPrefs.SetInt("cond", 1);
				Application.Quit();
			}
			else if (GUI.Button (new Rect (width / 4 - main.width / 4 + 360,  height / 4 - main.height / 4 + 370, 390, 124),"", no)){
				isload1 = false;
				isload3 = true;
			}
		}
	}
	
	public IEnumerator Application_Loader (){
        // The coroutine waits one second after this message before loading the scene.
        cam.SendMessage("HideBanner");
		yield return new WaitForSeconds (1);
		Application.LoadLevel("GamePlay");
	}
	
	//Autoresize using device height and width to define Screen Matrix
	public static void AutoResize(int screenWidth,int screenHeight){
		// Example: on a 1920x1200 screen, c = (1.5, 1.5), so a Rect at x=180 draws at 270 pixels.
		Vector2 c = new Vector2((float)Screen.width/screenWidth, (float)Screen.height/screenHeight);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(c.x, c.y, 1.0f));
	}
}
