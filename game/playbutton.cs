/*
 * Stage selector button. The next and prv buttons slide a gallery object one unit sideways and
 * move Gallery.currentLevel within 1 to 3. Play saves that level under the level key and loads
 * GamePlay.
 */
using System;
using UnityEngine;

[Serializable]
public class playbutton : MonoBehaviour {
	
	public stageBtn BtnType = stageBtn.Play;
	public GUITexture level_guitexture;
	public Texture2D[] level_tex2d;
	public AudioClip click_BtnSound;
	public GameObject gameobject;
	public GameObject curntgameobject;
	
	public virtual void Start () {
		// Every start resets the shared static level to 1.
		Gallery.currentLevel = 1;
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
						// The action fires as the touch begins, not when it ends.
						onActionUp();
						level_guitexture.texture=level_tex2d[1];
					}
				}
				if(touch.phase == TouchPhase.Ended)
				{
					level_guitexture.texture=level_tex2d[0];
				}
			}
		}
	}
	
	public virtual void onActionUp () {
		if (BtnType == stageBtn.Play) {
			gameobject.SetActive(true);
			PlayerPrefs.SetInt("level", Gallery.currentLevel);
			Application.LoadLevel ("GamePlay");
		}
		else if (BtnType == stageBtn.next) {
			// Shift left one unit per level step; at level 3 the press is ignored, so the object
			// never moves past the last stage.
			if (Gallery.currentLevel < 3) {
				Vector3 position = curntgameobject.transform.position;
				position.x -= 1;
				curntgameobject.transform.position = position;
				Gallery.currentLevel+=1;
			}
		}
		else if (BtnType == stageBtn.prv) {
			// Mirror of next: shift right one unit, with level 1 as the lower bound.
			if (Gallery.currentLevel > 1) {
				Vector3 position = curntgameobject.transform.position;
				position.x += 1;
				curntgameobject.transform.position = position;
				Gallery.currentLevel-=1;
			}
		}
	}
}
