/*
 * Runs a 1280x800 immediate-mode main menu whose screens are picked by boolean flags: isload1
 * draws the background, isload2 the menu buttons, isload3 the quit dialog, isload4 the location
 * picker, and isHelp the help page. Update turns Escape presses and timers into flag changes, and
 * OnGUI draws whatever the flags select and flips them on button clicks, so both methods read and
 * rewrite the same fields every frame. The picker stores the chosen location in PlayerPrefs under
 * select_location and loads MainSelectionScene when that location is unlocked.
 */
using UnityEngine;

public class mainUI : MonoBehaviour {
	
	public bool isload1, isload2, isload3, isload4, isload5, isload6;
	/// <summary>
	/// escape_back lets Escape open the quit dialog or close help; escape_back_not is set only by
	/// the Play button, so Escape on the picker returns to the menu.
	/// </summary>
	public bool escape_back, escape_back_not;
	public bool esound, isHelp;
	public bool isLoading, isLock1, isLock2;
	public float tame;
	public Texture main, main_sec, select_location, WinterLand_texture, DesertLand_texture, GreenLand_texture;
	public Texture loading_Screen, winterfell_texture, sandy_texture, breeze_texture;
	public Texture helpScreen, lock_screen1, lock_screen2, exit;
	public GUIStyle yes, no, play, more_games, help_button, rate_game, sound_game, sound_game_hover, forward_texture_button, back_texture_button, next, back, loadingGuiStyle;
	public int i, width = 1280,height = 800,button_position_x = 850, button_position_y = 350;

	/// <summary>
	/// isLock1 starts true, but the picker's i == 0 case clears it on its first draw.
	/// </summary>
	void Start () {
		isload1 = true;
		isload2 = true;
		esound = true;
		escape_back = true;
		isLoading = false;
		isHelp = false;
		isLock1 = true;
	}

	void Update () {

		// The branches are exclusive and tested in order, so one Escape press makes at most one
		// screen change; with help open the first branch closes help instead of opening the quit
		// dialog.
		if (Input.GetKeyDown(KeyCode.Escape) && escape_back){
			if (isHelp){
				isHelp = false;
				isload3 = false;
				isload2 = true;
			}
			else if (!isHelp){
				isload3 = true;
				isload2 = false;
				escape_back = false;
			}
		}
		else if (Input.GetKeyDown(KeyCode.Escape) && isload3 && !escape_back){
			isload3 = false;
			escape_back = true;
			isload2 = true;
			Debug.Log ("Success");
		}
		else if (Input.GetKeyDown(KeyCode.Escape) && (escape_back_not)){
			isload1 = true;
			isload3 = false;
			isload2 = true;
			isload4 = false;
			isload5 = true;
			escape_back_not = false;
			escape_back = true;
		}
		
		// tame adds up frame time; once it passes 1 second, escape_back is forced on and the timer
		// resets. At 60 fps that takes about 61 frames.
		if (isload5) {
			tame += Time.deltaTime;

			if (tame > 1){

				escape_back = true;
				tame = 0;
				isload5 = false;

			}
		}
		// While loading, every screen flag is cleared each frame, so only the loading screen is
		// drawn.
		if (isLoading) {
			isload1 = false;
			isload2 = false;
			isload4 = false;
			isload5 = false;
		}
		// Help keeps isload2 off every frame, so OnGUI falls through to its isHelp branch, and
		// keeps isload1 on so the background stays.
		if (isHelp) {
			isload2 = false;
			escape_back_not = false;
			escape_back = true;
			isload1 = true;
		}
	}

	void OnGUI () {

		// Every Rect below is in 1280x800 design units; AutoResize scales them to the real screen.
		AutoResize(width, height);

		if (isLoading) {
			GUI.DrawTexture(new Rect(0, 0, 1280, 800), loading_Screen);
			GUI.Label(new Rect(0, 0,1280, 800), "Loading ...", loadingGuiStyle);
		}

		else {

			if (isload1)
				GUI.DrawTexture (new Rect (0, 0, 1280, 800), main);
		
			// Help and the quit dialog are else-if branches, so they are drawn only while the menu
			// buttons are hidden.
			if (isload2) {
			
				if (GUI.Button (new Rect (835, 372, 310, 80), "", play)) {
					isload1 = false;
					isload2 = false;
					isload4 = true;
					escape_back = false;
					escape_back_not = true;
				}	
				if (GUI.Button (new Rect (835, 463, 310, 80), "", more_games))
					Application.OpenURL ("https://play.google.com/store/apps/dev?id=0000000000000000000");
			
				if (GUI.Button (new Rect (393, 667, 124, 92), "", help_button))
					isHelp = true;
			
				if (GUI.Button (new Rect (575, 667, 124, 92), "", rate_game))
					Application.OpenURL ("market://details?id=com.example.cargame");
			
				// Both sound buttons share one rect, so the icon swaps style as esound toggles;
				// this needs an AudioSource on the same object.
				if (esound) {
					if (GUI.Button (new Rect (756, 667, 124, 92), "", sound_game)) {
						GetComponent<AudioSource> ().Stop ();
						esound = false;
					}
				}
				
				if (!esound) {
					if (GUI.Button (new Rect (756, 667, 124, 92), "", sound_game_hover)) {
						GetComponent<AudioSource> ().Play ();
						esound = true;
					}
				}
			
			} else if (isHelp) {
				GUI.DrawTexture (new Rect (0, 0, 1280, 800), helpScreen);
				if (GUI.Button (new Rect (115, 690, 200, 63), "", back)) {
					isHelp = false;
					isload2 = true;
					escape_back_not = false;
					escape_back = true;
				}
			} else if (isload3) {
				// The dialog offset uses a quarter of the design size minus a quarter of the main
				// texture's size, so moving it depends on that texture's dimensions.
				GUI.DrawTexture (new Rect (width / 4 - main.width / 4 + 30, height / 4 - main.height / 4 + 20, 1000, 490), exit);

				if (GUI.Button (new Rect (width / 4 - main.width / 4 + 360, height / 4 - main.height / 4 + 230, 390, 124), "", yes))
					Application.Quit ();
				               
				else if (GUI.Button (new Rect (width / 4 - main.width / 4 + 360, height / 4 - main.height / 4 + 370, 390, 124), "", no)) {
					isload2 = true;
					isload3 = false;
					escape_back = true;
				}
			}
		}

		// The picker sits outside the isLoading check; Update clears isload4 once loading starts.
		if (isload4) {
			GUI.DrawTexture (new Rect (0, 0, 1280, 800), main_sec);
			GUI.DrawTexture (new Rect (0, 65, 443, 74), select_location);

			if (!isLock1){
				if(GUI.Button (new Rect (1090,730,200,63), "", next)) {
			 
					isLoading = true;
					Application.LoadLevel ("MainSelectionScene");
				}	
			}
			if (GUI.Button (new Rect (-7,730,200,63), "", back)) {

				isload1=true;
				isload2=true;
				isload4=false;
				isload5=true;
			}
			
			
			// i stays between 0 and 2: forward is hidden at 2 and back is hidden at 0.
			if(i!=2)
				if(GUI.Button (new Rect(1158,350,51,61),"",forward_texture_button))
					i++;
			
			if(i>=1)
				if(GUI.Button (new Rect(25,350,51,61),"",back_texture_button))
					i--;
			
			// select_location is rewritten every frame as i + 1 for the location on show.
			if (i == 0){
				GUI.DrawTexture (new Rect (91,155,1065,435),WinterLand_texture);
				GUI.DrawTexture (new Rect (137,585,973,116),winterfell_texture);
				isLock1 = false;
				PlayerPrefs.SetInt("select_location", 1);
			}
			
			else if (i == 1){
				GUI.DrawTexture (new Rect (91,155,1065,435),DesertLand_texture);
				GUI.DrawTexture (new Rect (232,585,838,134),sandy_texture);
				// GetInt returns 0 for a missing key, so the location starts locked; any value
				// other than 0 or 1 leaves isLock1 as it was.
				if(PlayerPrefs.GetInt ("Unlock1") == 0){
					isLock1 = true;
					PlayerPrefs.SetInt("select_location", 2);
				}
				else if(PlayerPrefs.GetInt ("Unlock1") == 1){
					isLock1 = false;
					PlayerPrefs.SetInt("select_location", 2);
				}

			}
			
			else if (i == 2){
				GUI.DrawTexture (new Rect (91,155,1065,435),GreenLand_texture);
				GUI.DrawTexture (new Rect (232,585,838,144),breeze_texture);
				if(PlayerPrefs.GetInt ("Unlock2") == 0){
					isLock1 = true;
					PlayerPrefs.SetInt("select_location", 3);
				}
				else if(PlayerPrefs.GetInt ("Unlock2") == 1){
					isLock1 = false;
					PlayerPrefs.SetInt("select_location", 3);
				}
				

			}
			
			if(isLock1)
				GUI.DrawTexture (new Rect (578,278,lock_screen1.width,lock_screen1.height),lock_screen1);
			
		}
	}

	public void Next_Scene () {
		Application.LoadLevel ("MainSelectionScene");
	}

	/// <summary>
	/// Example: a 1920x1200 screen gives ratio (1.5, 1.5), so the Play button at (835, 372) lands
	/// at (1252.5, 558).
	/// </summary>
	public static void AutoResize(int screenWidth, int screenHeight) {
		Vector2 ratio = new Vector2(
			Screen.width/ System.Convert.ToSingle(screenWidth),
			Screen.height/ System.Convert.ToSingle(screenHeight));
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(ratio.x, ratio.y, 1));
	}
}
