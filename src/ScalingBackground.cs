using UnityEngine;

public class ScalingBackground : MonoBehaviour 
{
	/// <summary>
	/// Runs once, so later screen size changes are ignored.
	/// </summary>
	void Start () 
     {
                //screen aspect
                float aspect = (float)Screen.width / Screen.height;  //device
                // get scale.x and scale.y from sprite renderer
                float spriteScaleX = transform.localScale.x;
                float spriteScaleY = transform.localScale.y;
 
                // The smaller axis times the aspect sets both axes. Equal axes match neither
                // branch and stay unchanged.
                if (spriteScaleX < spriteScaleY) //if sprite is vertical
                {
                    transform.localScale = new Vector3(spriteScaleX * aspect, spriteScaleX * aspect, 1f); // scale x and y equally
                }
                if (spriteScaleY < spriteScaleX) //if sprite  is horizontal
                {
                    transform.localScale = new Vector3(spriteScaleY * aspect, spriteScaleY * aspect, 1f);
                }
     }
    void Update () 
    {
        
    }
}
