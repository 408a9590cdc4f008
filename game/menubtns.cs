/*
 * Drives a menu button whose BtnType picks the action: loading a scene, opening a store page or
 * raising a child panel. Touches only swap between the normal and pressed textures; the action
 * itself runs from OnMouseUp. The Play instance also watches Escape to toggle a quit confirmation.
 * OnGUI draws that confirmation with yes and no buttons, sharing the Quit flag with Update.
 */
using System;
using UnityEngine;

[Serializable]
public class menubtns : MonoBehaviour {
	
	public Btn BtnType= Btn.Play;
	public GUITexture level_guitexture;
	public Texture2D[] level_tex2d;
	public AudioClip click_BtnSound;
	public AudioClip swipeSound;
	public GameObject gameobject;
	/// <summary>
	/// Static and shared by all menu buttons; while it is true, hover no longer swaps textures.
	/// Start clears it, so a scene load resets it.
	/// </summary>
	[NonSerialized]
	public static bool is_child_window_show;
	public bool mainSceen;
	public Texture quitmenu;
	public GUIStyle yes;
	public GUIStyle NoStyle;
	public bool Quit;

	
	// Use this for initialization
	public virtual void Start () {
		print ("MainMenu");
		Quit=false;
		is_child_window_show=false;
		// These keys are reset each time a menu scene starts; the single and double player actions
		// later set banner to 0.
		PlayerPrefs.SetInt("banner", 1);
		PlayerPrefs.SetInt("unity", 1);
		
	}
	
	public virtual void btn_sound () {
		if(PlayerPrefs.GetInt ("sound")==1)
		audio.PlayOneShot (click_BtnSound);
		Debug.Log("PlayerPrefs.GetInt(Speaker)   = "+PlayerPrefs.GetInt("Speaker"));
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(Input.touchCount>0)
		{
			foreach(Touch touch in Input.touches)
			{
				if(touch.phase == TouchPhase.Began)
				{
					if(level_guitexture.HitTest(touch.position))
					{
						
						btn_sound();
						level_guitexture.texture=level_tex2d[1];
					}
				}
				if(touch.phase == TouchPhase.Ended)
				{
					level_guitexture.texture=level_tex2d[0];
				}
			}
		}
		// Only the Play instance reacts to Escape, so one key press toggles the quit overlay once
		// instead of once per button.
		if(BtnType == Btn.Play && Input.GetKeyDown(KeyCode.Escape)) 
		{
			if(!Quit){
					print ("Quit Escap");
					Quit=true;
					mainSceen =false;
				}
			else
				{
					Quit=false;
					mainSceen = true;
				}
		}
	}
	
	public virtual void OnMouseEnter () {
		// Hover feedback is skipped on mobile, where the touch path in Update handles the pressed
		// texture.
		if(!is_child_window_show&&!IsMobile())
			level_guitexture.texture=level_tex2d[1];
	}
	
	public virtual void OnMouseExit () {
		if(!is_child_window_show&&!IsMobile())
			level_guitexture.texture=level_tex2d[0];
	}
	
	public virtual void OnMouseUp () {
		action_up();
	}
	
	public virtual void action_up () {
		if (BtnType == Btn.Play) {
			print ("Play and select_Scene");
			gameobject.SetActive(true);
			PlayerPrefs.SetInt("ad", 1);
			Application.LoadLevel ("Select_scene");
		}
		else if (BtnType == Btn.SelectLevel) {
			// SelectLevel only raises the shared flag; unlike Score and Credit, it activates no
			// object.
			print ("selectLEVEL");
			is_child_window_show=true;
		}
		else if (BtnType == Btn.Score) {
			gameobject.SetActive(true);
			is_child_window_show=true;
			
			Debug.Log("Score");
		}
		else if (BtnType == Btn.Credit) {
			gameobject.SetActive(true);
			is_child_window_show=true;
			
			Debug.Log("credit");
		}
			else if (BtnType == Btn.MoreGames) {
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
			}	
		else if (BtnType == Btn.RateUs) {
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.bowlinggame");
			}
		else if (BtnType == Btn.play_sinple_player) {
			print ("Singel Player");
			gameobject.SetActive (true);
			PlayerPrefs.SetInt ("ad", 1);
			PlayerPrefs.SetInt ("banner", 0);
			// The mode is stored in a static before LoadLevel, so it is still set when the
			// GamePlay 1 scene runs.
			set_socre.play_status = Status.Single_player;
			Application.LoadLevel ("GamePlay 1");
		}
		else if (BtnType == Btn.play_double_player) {
			print ("Double Player");
			gameobject.SetActive (true);
			PlayerPrefs.SetInt ("ad", 1);
			PlayerPrefs.SetInt ("banner", 0);
			set_socre.play_status = Status.Double_player;
			Application.LoadLevel ("GamePlay 1");
		}
		else if (BtnType == Btn.select_gamemode) {
			
			print ("select Player Mode");
			
			gameobject.SetActive (true);
			
			Application.LoadLevel ("Select_player_mode");
		}
		else if (BtnType == Btn.Back) {	
			print ("Back");
			gameobject.SetActive (true);
			Application.LoadLevel ("MAIN_menu");
		}	
	}
	public virtual void OnGUI()
	{
		if(Quit)
		{
			// The quit overlay is drawn from x=-10, 80 pixels wider than the screen and 50 pixels
			// short of its height.
			GUI.DrawTexture(new Rect(-10,0,Screen.width+80,Screen.height-50),quitmenu);
			
			// Both buttons are 20% wide by 9% high, with their top-left at 25% or 57% of the width
			// and 70% of the height. On a 1000x500 screen the yes button spans x 250 to 450 and y
			// 350 to 395.
			if(GUI.Button(new Rect(Screen.width*0.35f-Screen.width*0.1f,Screen.height*0.8f-Screen.height*0.1f,Screen.width*0.2f,Screen.height*0.09f),"",yes))
				Application.Quit();
			if(GUI.Button(new Rect(Screen.width*0.67f-Screen.width*0.1f,Screen.height*0.8f-Screen.height*0.1f,Screen.width*0.2f,Screen.height*0.09f),"",NoStyle))
			{
				mainSceen =true;
				Quit=false;
			}
		}
	}
	
	public virtual bool IsMobile () {
		
		return (Application.platform == RuntimePlatform.Android)||(Application.platform == RuntimePlatform.IPhonePlayer);
	}
}
