/*
 * Acts as a checkpoint trigger: when a collider tagged Player enters, the material turns green,
 * the taming object gets a Taming_Increase message, and a banner shows for about two seconds
 * before the object deactivates itself.
 */
using UnityEngine;

public class trig_Tame_Attack : MonoBehaviour {
	
	public GameObject taming;
	public float tame, tame1;
	public bool en_tame, en_checkPoint;
	public Texture red, green, checkPoint;
	public Material mat;
	public int width = 1280,height = 800;

	void Start()
	{
		en_tame = true;
		mat.mainTexture = red;
	}
	void Update ()
	{
		// en_tame re-arms after 2 seconds, which stops the player from scoring the same checkpoint
		// twice in a row.
		if (en_tame == false) 
		{
			tame += Time.deltaTime;
			if (tame > 2)
			{
				en_tame = true; 
				tame = 0;
			}
		}
		// The banner timer also runs for 2 seconds, then hides the checkpoint.
		if (en_checkPoint) 
		{
			tame1 += Time.deltaTime;
			if (tame1 > 2)
			{
				en_checkPoint = false;
				tame1 = 0;
				this.gameObject.SetActive(false);
			}
		}
	}

	public void OnTriggerEnter (Collider other) 
	{
		if (other.tag == "Player")
		{
			if(en_tame)
			{
				en_checkPoint = true;
				mat.mainTexture = green;
				taming.SendMessage ("Taming_Increase");
				en_tame = false;
			}
		}
	}

	void OnGUI()
	{
		AutoResize(width, height);
		if (en_checkPoint) 
		{
			GUI.DrawTexture (new Rect (200, 144, 624, 163), checkPoint);
		}
	}
	
	public static void AutoResize(int screenWidth, int screenHeight) {
		Vector2 ratio = new Vector2(
			Screen.width/ System.Convert.ToSingle(screenWidth),
			Screen.height/ System.Convert.ToSingle(screenHeight));
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(ratio.x, ratio.y, 1));
	}
}
