using UnityEngine;
//Rabbit hole script: the pedestrian that steps on the hole moves into it and is lost; once a pedestrian, until a new one starts or one reaches the other side.
public class PlayerMoveToBlackHole : MonoBehaviour 
{
	public static bool loopOnce;
	
	void OnTriggerEnter(Collider other)
	{
		PlayerAnimationScript pedestrian = other.gameObject.GetComponent<PlayerAnimationScript>();
		
		if (pedestrian != null && !loopOnce && pedestrian.Lost())
		{
			loopOnce = true;
			
			other.transform.position = transform.position;
			
			GameControl game = GameControl.SharedInstance;
			
			PlayerAnimationScript.PlaySound(1, game.manHoleSound[Random.Range(0, game.manHoleSound.Length)]);
		}
	}
}
