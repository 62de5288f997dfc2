using UnityEngine;
//Sprite animation of the glider; GameControl turns it off.
public class SpritePlay : MonoBehaviour 
{
}
