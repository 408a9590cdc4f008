/*
 * Cycles a scene preview index with Next and Back arrows, clamped to the tex_scene array, and
 * stores it under the evirnment key. Touch input is handled in Update and mouse input through the
 * OnMouse callbacks; both end in action_up.
 */
using System;
using UnityEngine;

[Serializable]
public class arrow : MonoBehaviour {

	public Arrows ArrowsType= Arrows.Next;
	public GUITexture gui_arrow;
	public Texture2D[] level_tex2d;
	public AudioClip click_ArrowsSound;
	public GUITexture gui_scene;
	public Texture2D[] tex_scene;
	/// <summary>
	/// Static, so the Next and Back arrow instances share one index.
	/// </summary>
	[NonSerialized]
	public static int level_no;
	public GameObject next_arrow;
	public GameObject back_arrow;

	// Use this for initialization
	
	public virtual void Start () {
		
		level_no  = PlayerPrefs.GetInt("evirnment");

			gui_scene.texture = tex_scene[level_no];
	}
	
	public virtual void btn_sound () {
		if(PlayerPrefs.GetInt ("sound")==1)
		audio.PlayOneShot (click_ArrowsSound);
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(Input.touchCount>0)
		{
			foreach(Touch touch in Input.touches)
			{
				if(touch.phase == TouchPhase.Began)
				{
					if(gui_arrow.HitTest(touch.position))
					{
						btn_sound();
						gui_arrow.texture=level_tex2d[1];
					}
				}
				// On touch end the pressed texture is always reset, but the action only fires if
				// the finger lifted over this arrow.
				if(touch.phase == TouchPhase.Ended)
				{
					if(gui_arrow.HitTest(touch.position))
						action_up();
					gui_arrow.texture=level_tex2d[0];
				}
			}
		}
	}
	
	public virtual void OnMouseEnter () {
		gui_arrow.texture=level_tex2d[1];
	}
	
	public virtual void OnMouseExit () {
		gui_arrow.texture=level_tex2d[0];
	}
	
	public virtual void OnMouseUp () {
		// Mobile taps already go through the touch path in Update, so they are skipped here to
		// avoid acting twice.
		if(!IsMobile())
			action_up();
	}
	
	public virtual void action_up () {
		if (ArrowsType == Arrows.Next) {
			
				// Clamped to the array: with three scene textures, index 2 stays 2 on Next.
				if(level_no<tex_scene.Length-1)
			level_no=level_no+1;
		}
		else if (ArrowsType == Arrows.Back) {
			if(level_no>0)
				level_no=level_no-1;
		}	
		gui_scene.texture=tex_scene[level_no];
		PlayerPrefs.SetInt("evirnment",level_no);
	}

	public virtual bool IsMobile() {
		
		return (Application.platform == RuntimePlatform.Android)||(Application.platform == RuntimePlatform.IPhonePlayer);
	}
}
