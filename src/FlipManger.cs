/*
 * Copies its inspector-assigned tiles and effect prefabs into static fields in Start, so plain
 * classes such as FlipBoomManger and AnimInstate can use them without a reference to this
 * component. Until Start runs, the static fields keep their earlier values, which are null at
 * first.
 */
using UnityEngine.Tilemaps;
using UnityEngine;

public class FlipManger : MonoBehaviour
{
    #region StaticTile
    public static TileBase Tile_Red;
    public static TileBase Tile_Green;
    #endregion
    #region Prefab
    public TileBase Red;
    public TileBase Green;
    #endregion
    #region Game Object
    public GameObject AGreenObject;
    public GameObject ARedObject;
    public GameObject ASoundObject;

    public static GameObject GreenObject;
    public static GameObject RedObject;

    public static GameObject Soundobject;
    #endregion
    // Start is called before the first frame update
    void Start()
    {
        Tile_Red = Red;
        Tile_Green = Green;

        GreenObject = AGreenObject;
        RedObject = ARedObject;
        Soundobject = ASoundObject;
    }

    private void Awake()
    {
    }

    /// <summary>
    /// Spawns the red or green effect prefab at a world position, or the sound prefab, using the
    /// static fields.
    /// </summary>
    public class AnimInstate
    {
        public void RedAnim(Vector3 vector3)
        {
            Instantiate(RedObject, vector3, Quaternion.identity);
        }

        public void GreenAnim(Vector3 vector3)
        {
            Instantiate(GreenObject, vector3, Quaternion.identity);
        }

        public void Soundinstan()
        {
            Instantiate(Soundobject);
        }
    }

}
