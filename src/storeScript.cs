/*
 * Lazily creates a GameObject named store carrying this component, and keeps the coin count in
 * PlayerPrefs under Coins, where a missing key reads as 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class storeScript : MonoBehaviour
{

	private static storeScript instance;

	int _numbOfCoins;

	public int numbOfCoins {
		get {
			_numbOfCoins = PlayerPrefs.GetInt ("Coins");
			return _numbOfCoins;
		}
		set {
			_numbOfCoins = value;
			PlayerPrefs.SetInt ("Coins", _numbOfCoins);
		}
	}

	public static  storeScript Instance(){
		
		if(instance==null){
			instance = new GameObject ("store").AddComponent<storeScript> ();
		}
		return instance;
	}

	public void buttonClicked(int buttonNumb){

	}
}
