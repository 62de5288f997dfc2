using UnityEngine;
//Obstacle script: moves a car, snow stone or wood across its side of the road; past the far edge it goes and another comes in its lane.
public class ObstacleScript : MonoBehaviour 
{
	public float speed = 3f;
	
	float direction;
	
	void Start()
	{
		direction = transform.position.z > 0 ? -1 : 1; //made at z 6.5 go down, at -6.5 go up
	}
	
	void Update()
	{
		transform.Translate(0, 0, direction * speed * Time.deltaTime);
		
		if (direction * transform.position.z > 6.5f)
		{
			Destroy(gameObject);
			
			float lane = transform.position.x;
			
			GameControl game = GameControl.SharedInstance;
			
			if (game.level_Current == 1)
			{
				if (direction < 0)
					game.generateLeftCarsAfterPreviousCarDestroyed(lane);
				else
					game.generateRightCarsAfterPreviousCarDestroyed(lane);
			}
			
			if (game.level_Current == 2)
			{
				if (direction < 0)
					game.generateTopSnowStonesAfterPreviousSnowStonesDestroyed(lane);
				else
					game.generateDownSnowStonesAfterPreviousSnowStonesDestroyed(lane);
			}
			
			if (game.level_Current == 3)
			{
				if (direction < 0)
					game.generateTopWoodsAfterPreviousTopWoodDestroyed(lane);
				else
					game.generateDownWoodsAfterPreviousDownWoodDestroyed(lane);
			}
		}
	}
}
