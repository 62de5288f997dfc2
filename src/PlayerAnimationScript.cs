using UnityEngine;
//Player animation script: GameControl sets the state that the pedestrian's animation follows; the pedestrian's contacts with obstacles, treasure boxes and power-ups.
public class PlayerAnimationScript : MonoBehaviour 
{
	public enum Game_States
	{
		Ideal_State_Right, Ideal_State_Left, Ideal_State_Up, Ideal_State_Down, Left, Right, Up, Down
	};
	
	public static Game_States Button_Clicked;
	
	void Start()
	{
		PlayerMoveToBlackHole.loopOnce = false; //a new pedestrian, that a rabbit hole can take
	}
	
	//A glider or sand dune carries the pedestrian right to x 9, out of the obstacles' reach; there the right pad completes the crossing.
	void Update()
	{
		GameControl game = GameControl.SharedInstance;
		
		if (game.checkPlayerHasPowerUp)
		{
			transform.Translate(Time.deltaTime * game.speed_player, 0, 0);
			
			(game.level_Current == 2 ? game.glidderTemp : game.SanDuneTemp).transform.position = transform.position;
			
			if (transform.position.x >= 9)
				game.checkPlayerHasPowerUp = false;
		}
	}
	
	void OnCollisionEnter(Collision collision)
	{
		GameControl game = GameControl.SharedInstance;
		
		if ((collision.gameObject.tag == "LeftSideCars" || collision.gameObject.tag == "RightSideCars") && !game.checkPlayerHasPowerUp && Lost())
		{
			PlaySound(1, game.deathSound[Random.Range(0, game.deathSound.Length)]);
			
			PlaySound(0, game.carSkidSound[Random.Range(0, game.carSkidSound.Length)]);
			
			game.BloodSplatterTemp = (GameObject)Instantiate(game.BloodSplatter[Random.Range(0, game.BloodSplatter.Length)], transform.position, Quaternion.identity);
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		GameControl game = GameControl.SharedInstance;
		
		if (other.gameObject == game.TreasureBoxTemp)
		{
			GameControl.CURRENT_TREASUREBOX_SCORE += 2000;
			
			PlaySound(1, game.treasureBoxCollectionSound);
			
			Destroy(other.gameObject);
		}
		
		if (other.gameObject == game.glidderTemp || other.gameObject == game.SanDuneTemp)
		{
			game.checkPlayerHasPowerUp = true;
			
			if (game.level_Current == 2)
			{
				PlaySound(1, game.glidderCoughtSound);
				
				other.transform.GetChild(0).gameObject.GetComponent<SpritePlay>().enabled = true;
			}
			else
			{
				PlaySound(1, game.sandDuneCoughtSound);
				
				gameObject.GetComponent<MeshRenderer>().enabled = false;
			}
		}
	}
	
	//Lost to an obstacle or a rabbit hole, once: counted killed, and a new pedestrian starts at the left.
	public bool Lost()
	{
		if (gameObject.tag == "playerDead")
			return false;
		
		gameObject.tag = "playerDead";
		
		GameControl.SharedInstance.Score_dead++;
		
		GameControl.SharedInstance.DestroyPlayerExplicitlyOnBeyondRange();
		
		return true;
	}
	
	//On GameControl's sound children: 0 the obstacles', 1 the effects'.
	public static void PlaySound(int child, AudioClip clip)
	{
		GameControl.SharedInstance.transform.GetChild(child).audio.clip = clip;
		
		GameControl.SharedInstance.transform.GetChild(child).audio.Play();
	}
}
