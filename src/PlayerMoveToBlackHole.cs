using UnityEngine;
//Rabbit hole script: a pedestrian that reaches the other side resets it.
public class PlayerMoveToBlackHole : MonoBehaviour 
{
	public static bool loopOnce;
}
