/*
 * Lets the player and the opponent each step a flag index between 0 and 5, so that the two never
 * land on the same value. Each instance acts as one button, chosen by BtnType. A release calls
 * action_up, which moves the shared static index, saves it to PlayerPrefs and starts the panel's
 * out animation. Update then waits for that animation to stop, swaps the texture and plays the in
 * animation. Only after that ends does the panel accept another press.
 */
using System;
using UnityEngine;

[Serializable]
public class FlagSelector : MonoBehaviour {
	public click_state BtnType= click_state.p_up;
	public GUITexture pup_guitexture;
	public GUITexture pdown_guitexture;
	public GUITexture playerflages_guitexture;
	public GUITexture oppontflages_guitexture;
	public Texture2D[] flages_texture2d;
	public AudioClip click_BtnSound;
	public AudioClip swipeSound;
	public GameObject loading;
	public GameObject gameobject;
	/// <summary>
	/// Static, so every FlagSelector button in the scene reads and changes the same player index;
	/// it is also persisted under the playerteam key.
	/// </summary>
	[NonSerialized]
	public static int p_flage_no;
	[NonSerialized]
	public static int op_flage_no;
	/// <summary>
	/// Per-instance panel state. Default accepts a press, up waits for the out animation to finish,
	/// and down waits for the in animation. Presses are ignored until the state is back at Default.
	/// </summary>
	public click_state_player state_player = click_state_player.Default;
	public click_state_oppont state_oppont = click_state_oppont.Default;
	
	public virtual void btn_sound () {
		if(PlayerPrefs.GetInt ("sound")==1)
			audio.PlayOneShot (click_BtnSound);
	}
	
	public virtual void swipe_sound () {
		
		// Only the p_up instance plays this, so the scene gets one swipe sound on load rather than
		// one per button.
		if(BtnType == click_state.p_up)
		{
			if(PlayerPrefs.GetInt ("sound")==1)
			audio.PlayOneShot (swipeSound);
		}
	}

	public virtual void Start () {
		swipe_sound();
		p_flage_no =0;
		// On first run, seed player 0 and opponent 1 so the two indices start out different.
		if(!PlayerPrefs.HasKey("playerteam"))
		{
			PlayerPrefs.SetInt("playerteam",0);
			PlayerPrefs.SetInt("oppentsteam",1);
		}
		p_flage_no = PlayerPrefs.GetInt("playerteam");
		op_flage_no = PlayerPrefs.GetInt("oppentsteam");
		// Every instance reloads both indices from PlayerPrefs, so the shown flags match the last
		// saved choice.
		playerflages_guitexture.texture=flages_texture2d[p_flage_no];
				oppontflages_guitexture.texture=flages_texture2d[op_flage_no];
	}


	public virtual void Update () {
		
		
		if(state_player == click_state_player.up)
		{
			if(!GameObject.Find("selectionmenu/player").GetComponent<Animation>().IsPlaying("player_out"))
			{
				// The texture is swapped only after player_out has stopped, then player_in plays
				// with the new flag.
				playerflages_guitexture.texture=flages_texture2d[p_flage_no];
				GameObject.Find("selectionmenu/player").GetComponent<Animation>().Play("player_in");
				state_player = click_state_player.down;
			}
		}
		else if(state_player == click_state_player.down)
		{
			if(!GameObject.Find("selectionmenu/player").GetComponent<Animation>().IsPlaying("player_in"))
			{
				state_player = click_state_player.Default;
			}
		}
		//for oppoent
		if(state_oppont == click_state_oppont.Default)
		{
			return ;
		}
		else if(state_oppont == click_state_oppont.up)
		{
			if(!GameObject.Find("selectionmenu/opponent").GetComponent<Animation>().IsPlaying("opponent_out"))
			{
				oppontflages_guitexture.texture=flages_texture2d[op_flage_no];
				GameObject.Find("selectionmenu/opponent").GetComponent<Animation>().Play("opponent_in");
				state_oppont = click_state_oppont.down;
			}
		}
		else if(state_oppont == click_state_oppont.down)
		{
			if(!GameObject.Find("selectionmenu/opponent").GetComponent<Animation>().IsPlaying("opponent_in"))
			{
				state_oppont = click_state_oppont.Default;
			}
		}

	}
	

	public virtual void OnMouseEnter () {
		btn_sound ();
	}

	public virtual void OnMouseExit () {
	}

	public virtual void OnMouseUp () {
		action_up();
	}
	
		

	public virtual void action_up () {
		
		if (BtnType == click_state.p_up) {
			Debug.Log("up");
			if(state_player==click_state_player.Default)
			{		
				// Step up by one unless that would equal the opponent's index, in which case jump
				// over it. Example: p=2 and op=4 gives p=3, while p=2 and op=3 gives p=4.
				if(op_flage_no!=p_flage_no+1)
				{
					// The upper bound is 5: p=4 can still move to 5, and p=5 stays.
					if(p_flage_no<5)
					{
						p_flage_no+=1;
						state_player=click_state_player.up;
						PlayerPrefs.SetInt("playerteam",p_flage_no);	
						// The p_up branch also sends resetflage to the object named flag.
						GameObject.Find("flag").SendMessage("resetflage");
						GameObject.Find("selectionmenu/player").GetComponent<Animation>().Play("player_out");
					}
					}
				else
				{
					// A jump of two must also stop at 5, so it needs p<4; with p=4 and op=5 the
					// press does nothing.
					if(p_flage_no<4)
					{
						p_flage_no+=2;
						PlayerPrefs.SetInt("playerteam",p_flage_no);
						state_player=click_state_player.up;
						GameObject.Find("flag").SendMessage("resetflage");
						GameObject.Find("selectionmenu/player").GetComponent<Animation>().Play("player_out");
					}
				}
			}
		}
		else if (BtnType == click_state.p_down) {
			if(state_player==click_state_player.Default)
			{
				// Mirror of p_up going down. p=3 with op=2 skips to 1, while p=1 with op=0 needs
				// p>1 and so does nothing.
				if(op_flage_no!=p_flage_no-1)
				{
						if(p_flage_no>0)
					{
						p_flage_no-=1;
						state_player=click_state_player.up;
						PlayerPrefs.SetInt("playerteam",p_flage_no);
						GameObject.Find("selectionmenu/player").GetComponent<Animation>().Play("player_out");
					}
				}
				else
				{
					if(p_flage_no>1)
					{
						p_flage_no-=2;
						state_player=click_state_player.up;
						PlayerPrefs.SetInt("playerteam",p_flage_no);
						GameObject.Find("selectionmenu/player").GetComponent<Animation>().Play("player_out");
					}
				}
			}
		}
		else if (BtnType == click_state.op_up) {
			Debug.Log("up");
			if(state_oppont==click_state_oppont.Default)
			{
				// Opponent buttons follow the same skip and bound rules with the roles swapped,
				// persisting under oppentsteam.
				if(p_flage_no!=op_flage_no+1)
				{
					if(op_flage_no<5)
					{
						op_flage_no+=1;
						state_oppont=click_state_oppont.up;
						PlayerPrefs.SetInt("oppentsteam",op_flage_no);
						GameObject.Find("selectionmenu/opponent").GetComponent<Animation>().Play("opponent_out");
					}
				}
				else
				{
					if(op_flage_no<4)
					{
						op_flage_no+=2;
						PlayerPrefs.SetInt("oppentsteam",op_flage_no);
						state_oppont=click_state_oppont.up;
						GameObject.Find("selectionmenu/opponent").GetComponent<Animation>().Play("opponent_out");
					}
				}
			}
		}
		else if (BtnType == click_state.op_down) {
			if(state_oppont==click_state_oppont.Default)
			{
				if(p_flage_no!=op_flage_no-1)
				{
						if(op_flage_no>0)
					{
						op_flage_no-=1;
						state_oppont=click_state_oppont.up;
						PlayerPrefs.SetInt("oppentsteam",op_flage_no);
						GameObject.Find("selectionmenu/opponent").GetComponent<Animation>().Play("opponent_out");
					}
				}
				else
				{
					if(op_flage_no>1)
					{
						op_flage_no-=2;
						state_oppont=click_state_oppont.up;
						PlayerPrefs.SetInt("oppentsteam",op_flage_no);
						GameObject.Find("selectionmenu/opponent").GetComponent<Animation>().Play("opponent_out");
					}
				}
			}
		}

	}
	public virtual bool IsMobile () {
		
		// True only on Android and iPhone players.
		return (Application.platform == RuntimePlatform.Android)||(Application.platform == RuntimePlatform.IPhonePlayer);
	}
}
