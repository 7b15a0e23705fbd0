/*
 * Only checks whether a trigger collider is tagged ball; that branch is empty, so nothing results.
 */
using UnityEngine;

public class realBatScript : MonoBehaviour
{



	#region Variables / Properties





	#endregion
	#region Methods

	#region Standard Unity Methods


	#endregion

	#endregion
	#region Collisions/Trigger methods
	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.CompareTag ("ball")) {
		}
	}
	#endregion
}
