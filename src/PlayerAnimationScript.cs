using UnityEngine;
//Player animation script: GameControl sets the state that the pedestrian's animation follows.
public class PlayerAnimationScript : MonoBehaviour 
{
	public enum Game_States
	{
		Ideal_State_Right, Ideal_State_Left, Ideal_State_Up, Ideal_State_Down, Left, Right, Up, Down
	};
	
	public static Game_States Button_Clicked;
}
