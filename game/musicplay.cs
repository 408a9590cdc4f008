/*
 * Starts or stops this object's music from the sound preference, where 1 means on; music_off only
 * stops it when that preference is 0.
 */
using System;
using UnityEngine;

[Serializable]
public class musicplay : MonoBehaviour {
	
	
	// Use this for initialization
	public virtual void Start () {
		audio.Stop();
		music_on();
	}
	
	public virtual void music_on () {
		if(PlayerPrefs.GetInt("sound")==1)
		audio.Play();
		else
		audio.Stop();
	}
	
	public virtual void music_off () {
		if(PlayerPrefs.GetInt("sound")==0)
		audio.Stop();
	}
}
