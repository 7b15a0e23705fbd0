/*
 * Start-screen handler whose button callback loads the next scene in build order; Start and Update
 * are empty.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class startingScript : MonoBehaviour
{



	#region Variables / Properties





	#endregion
	#region Methods

	#region Standard Unity Methods

	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}


	public void playBtnClicked(){
		Application.LoadLevel (Application.loadedLevel+1);
	}
	#endregion

	#endregion
}
