/*
 * Runs a session countdown: after a startup delay the remaining time in tame falls each frame,
 * checkpoints add to it through Taming_Increase, and reaching zero freezes time and shows a
 * game-over panel with menu and restart buttons. Update runs three timed phases and finds the
 * player car, the Pause object and the GUI object by name. OnGUI later sends messages to those
 * objects, so the lookups must finish before game over.
 */
using UnityEngine;

public class tango : MonoBehaviour 
{
	
	public GameObject pause;
	public float tame, tame_start;
	private float native_width = 1280, native_height = 800;
	public bool en_tame_gui;
	public float tame_enable_gui;
	public Texture razorOrange, hawkYellow, knightWhite, dragonRed, User_Texture;
	public GUIStyle menu_butt, restart_butt, tame_GOI;
	public Texture youLose, Time_Inter;
	public bool en_GameOver, en_start_game, en_tame_start, en_texture;
	public float button_position_x, button_position_y;
	public bool en_tame;
	public float tame1;
	public GameObject user,progress_bar;

	public GameObject uad;
	public bool ad_bol = false;
	
	void Start () 
	{
		en_GameOver = false;
		en_tame_start = true;
		// Game over leaves timeScale at 0 across the scene reload, so it is restored here.
		if (Time.timeScale == 0)
		{
			Time.timeScale = 1f;
		}

	}

	void Update () 
	{

		// When en_tame_gui is set, it waits 10 seconds, then shows the car badge and starts the
		// lookup phase.
		if(en_tame_gui)
		{
			tame_enable_gui += Time.deltaTime;
			if (tame_enable_gui>10)
			{
				en_texture = true;
				en_tame_gui = false;
				tame_enable_gui = 0;
				en_tame = true;				
			}
		}

		// For about one second the lookups repeat every frame; a CarSelection outside 1 to 4
		// leaves user and User_Texture unchanged.
		if (en_tame)
		{
			progress_bar = GameObject.Find ("GUI");
			tame1 += Time.deltaTime;		
			if(PlayerPrefs.GetInt("CarSelection") == 1)
			{
				user = GameObject.Find ("UserG1");
				User_Texture = razorOrange;
			}
			if(PlayerPrefs.GetInt("CarSelection") == 2)
			{
				user = GameObject.Find ("UserG2");
				User_Texture = hawkYellow;
			}
			if(PlayerPrefs.GetInt("CarSelection") == 3)
			{
				user = GameObject.Find ("UserG3");
				User_Texture = knightWhite;
			}
			if(PlayerPrefs.GetInt("CarSelection") == 4)
			{
				user = GameObject.Find ("UserG4");
				User_Texture = dragonRed;
			}
			if(tame1 > 1)
			{
				pause = GameObject.Find("Pause");
				en_tame = false;
				tame1 = 0;
			}
		}
		// The countdown starts 11 seconds after Start, counted separately from the 10-second badge
		// delay.
		if (en_tame_start) 
		{
			tame_start += Time.deltaTime;
			if (tame_start>11)
			{
				en_tame_start = false;
				en_start_game = true;			
			}
		}
		if (en_start_game) 
		{
			// At timeScale 0, deltaTime is 0, so the countdown stops once game over is reached.
			tame -= Time.deltaTime;	
			if (tame <=0)
			{
				en_GameOver = true;
				en_texture = false;
				Time.timeScale = 0f;


			}
		}

	}

	public void Taming_Increase() 
	{
		// Each checkpoint adds 20 seconds, e.g. 3 left becomes 23.
		tame += 20;
		
	}

	void OnGUI () 
	{
		float sx = Screen.width / native_width;

		float sy = Screen.height / native_height;		
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity,	 new Vector3(sx, sy, 1));

		if (en_texture) 
		{
			GUI.DrawTexture (new Rect (0 , 48, 265, 57),User_Texture);
		}
		if (en_texture && !en_GameOver) 
		{
			GUI.DrawTexture (new Rect (640 - Time_Inter.width / 2, 100 + (Time_Inter.height / 2), Time_Inter.width, Time_Inter.height), Time_Inter);
			GUI.Label (new Rect (637.88f, 138.89f, 0, 0), tame.ToString ("F0"),tame_GOI);
		}
		if (en_GameOver )
		{
			pause.SendMessage("PauseFalse");
			// The ad message is sent once per scene through ad_bol, but the pause message and the
			// panel run on every GUI event.
			if(!ad_bol){

				uad.SendMessage("call_uad");
				ad_bol = true;
			}
			GUI.DrawTexture (new Rect (128, 148, 1024, 504),youLose);

			user.SendMessage("isGamePlayFalse");
			progress_bar.SetActive(false);
			Time.timeScale=0f;
			

			if(GUI.Button (new Rect (300, 375, 306, 101),"",menu_butt)) {
				Time.timeScale = 1f;
				Application.LoadLevel ("MainMenu");
			}
			
			if(GUI.Button (new Rect (647, 375, 306, 101),"", restart_butt)) {
				Time.timeScale=1f;
				// timeScale is reset before loading; reloading the current level restarts every
				// timer from Start.
				Application.LoadLevel(Application.loadedLevel);
			}
		}
	}
}
