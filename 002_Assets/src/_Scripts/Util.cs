/*
 * Shared helpers: the 2D colliders at a point, icon scaling, and SecureInt and SecureFloat
 * conversions. The instance is found or created but not marked DontDestroyOnLoad, so a created one
 * goes away with its scene.
 */
using UnityEngine;

public class Util : MonoBehaviour
{

    private static Util _instance;

    public static Util Instance
    {
        get
        {
            if (!_instance)
            {
                _instance = FindObjectOfType(typeof(Util)) as Util;
                if (!_instance)
                {
                    var obj = new GameObject("_Util");
                    _instance = obj.AddComponent<Util>();
                }
            }

            return _instance;
        }
    }

    /// <summary>
    /// Returns all colliders that overlap the given point, passed unchanged to
    /// Physics2D.OverlapPointAll; the result is empty when there are none.
    /// </summary>
    public Collider2D[] GetColliderOnFinger(Vector2 ScreenFingerPost)
    {

        Collider2D[] hits = Physics2D.OverlapPointAll(ScreenFingerPost);

        return hits;


    }




    public Vector2 RescaleIcon(tk2dSprite sprite, Vector2 iconSize)
    {
        // World-space size from the renderer bounds, so the sprite's current scale is already
        // included.
        Vector2 spriteSize = sprite.renderer.bounds.max - sprite.renderer.bounds.min; //Image's Width and Height (Current)
        Vector2 sizeDimension = new Vector2((iconSize.x * 0.5f), (iconSize.y * 0.5f)); //Dimension To Change to
        Vector2 scale = new Vector2(1, 1); //Icon's Scale

        //SCALE SQUARE IMAGE UP OR DOWN
        if (spriteSize.x < sizeDimension.x && spriteSize.y < sizeDimension.y)
        {
            // A sprite smaller than half the icon on both axes is enlarged until its longer side
            // fills half the icon. For example, a 2x1 sprite with an 8x8 icon gives a half size of
            // 4x4, and scale 4/2 = 2.
            if (spriteSize.x > spriteSize.y)
            {
                scale.x = sizeDimension.x / spriteSize.x;
                scale.y = scale.x;
            }
            else
            {
                scale.y = sizeDimension.y / spriteSize.y;
                scale.x = scale.y;
            }
        }
        //SCALE DOWN
        else if (spriteSize.x > iconSize.x || spriteSize.y > iconSize.y)
        {
            // A sprite larger than the icon on either axis is shrunk until its longer side equals
            // the icon size. Sizes in between keep scale 1.
            if (spriteSize.x > spriteSize.y)
            {
                scale.x = iconSize.x / spriteSize.x;
                scale.y = scale.x;
            }
            else
            {
                scale.y = iconSize.y / spriteSize.y;
                scale.x = scale.y;
            }
        }

        // The Vector3 is converted to the Vector2 return type, so z is dropped.
        Vector3 setScale = new Vector3(scale.x, scale.y, 1.0f);

        return setScale;

    }


    // VALUE CONVERTION
    public SecureInt intToSecureInt(int number)
    {
        // Relies on the conversion operators that SecureInt and SecureFloat define.
        return (SecureInt)number;
    }

    public int SecureIntToInt(SecureInt number)
    {
        return (int)number;
    }

    public SecureFloat floatToSecureFloat(float number)
    {
        return (SecureFloat)number;
    }

    public float SecureFloatToFloat(SecureFloat number)
    {
        return (float)number;
    }

}
