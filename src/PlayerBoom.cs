/*
 * Runs a touch-driven placement puzzle, one level at a time. LoadScene instantiates the level
 * prefab named by the static LevelGrade and sorts its tagged tilemaps into fields. It then spawns
 * targets and items from those tilemaps under LevelData and hides the tilemaps. In Update, a press
 * held at least 0.15 s picks up the touched item when released; the item then follows touch 0
 * until the next release drops it on a cell through PutTileDown and PutTile. A shorter tap on an
 * IEBoomButton over a base cell detonates it, and once every target object is gone FixedUpdate
 * starts LoadNextLevel, which clears the level, advances LevelGrade and the unlock level, loads
 * the next prefab and saves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

public class PlayerBoom : MonoBehaviour
{
    /// <summary>
    /// Prefabs that SceneItleTile picks from by matching each tile's sprite; the first prefab whose
    /// SpriteRenderer shows that sprite wins, so every entry needs a SpriteRenderer.
    /// </summary>
    public List<GameObject> ItemSaveLists = new List<GameObject>();
    public Grid TileGrid;
    /// <summary>
    /// True while a level change is running, so FixedUpdate stops polling the targets until
    /// LoadNextLevel has built the next level and clears it again.
    /// </summary>
    private bool Load;
    private IEGridOnWake gridOnWake;

    /// <summary>
    /// Movable items spawned from the ItemTile tilemap.
    /// </summary>
    private List<GameObject> ItemList = new List<GameObject>();
    private bool hasmouseobjcet;
    private float startTime;

    /// <summary>
    /// Spawned target objects; the level counts as cleared once every entry has been destroyed,
    /// because Unity compares destroyed objects equal to null.
    /// </summary>
    private List<GameObject> TargetGameobject = new List<GameObject>();
    /// <summary>
    /// Objects spawned from the BaseItem tilemap; together with the targets these cannot be picked
    /// up (see Isbaseitem).
    /// </summary>
    private List<GameObject> Baseitem = new List<GameObject>();
    public int leveltest;
    /// <summary>
    /// Static, so the current level number survives scene loads; it also names the level prefab
    /// loaded from Resources.
    /// </summary>
    public static int LevelGrade;
    /// <summary>
    /// Highest level reached; it is raised in LoadNextLevel, copied into UnlockLevel and written
    /// out by onsave.
    /// </summary>
    public static int _UnlockLevel;
    public static int MaxLevelGrade = 30;
    public static int UnlockLevel = 1;
    /// <summary>
    /// These are filled by SetTiletag from the level's child tilemaps by tag and reset to null
    /// between levels; a level without a Flip-tagged tilemap leaves FlipTile null, which
    /// PutTileDown handles as its own case.
    /// </summary>
    public Tilemap WallTile;
    public Tilemap BaseTile;
    public Tilemap TargetTile;
    public Tilemap ItemTile;
    public Tilemap BaseItem;
    public Tilemap FlipTile;
    public GameObject TargetPreformGameobject;
    public GameObject MouseTile;
    public GameObject PutAnim;
    public GameObject LevelData;
    public TileBase Yes;
    public Text LevelText;
    public Text LoadText;

    public AudioClip PutAudio;
    public AudioSource AudioSource;

    public SteamCloudPrefs SteamStorage = new SteamCloudPrefs();
    private float EndTime;







    // Start is called before the first frame update
    void Start()
    {
        // Replaces any inspector-assigned AudioSource with the one on this object.
        AudioSource = GetComponent<AudioSource>();
        LoadScene();

    }

    // Update is called once per frame
    void Update()
    {
        // Only touch 0 is read, and the began and ended phases count only while exactly one touch
        // is down.
        if (MouseTile == null && Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            if (Input.touchCount == 1 && touch.phase == TouchPhase.Began)
            {
                startTime = Time.time;
            }
            else if (Input.touchCount == 1 && touch.phase == TouchPhase.Ended)
            {
                EndTime = Time.time;


                // Press length decides the action: a touch held 0.3 s picks up the item under it
                // on release, while a 0.1 s tap can only trigger a detonator.
                if (EndTime - startTime >= 0.15f)
                {
                    SetMouseObject();

                }
                else 
                {
                    // A tap detonates only when it lands on an IEBoomButton whose cell lies on the
                    // base tilemap; isCanDetonate repeats these checks and also requires that
                    // nothing is held.
                    if (GetWorldObject() != null && GetWorldObject().GetComponent<IEBoomButton>() != null)
                    {
                        if (inBasetile(GetTileVector()))
                        {
                            isCanDetonate();
                        }

                    }
                }

            }

        }



        // While an item is held it follows touch 0, and releasing the mouse button (which Unity
        // also raises for a touch) drops it on the cell under the touch. Not in the frame that
        // picks it up, whose touch end raises that release too, nor while no touch is down.
        else if (MouseTile && Input.touchCount > 0)
        {
            FollowMouse();
            if (Input.GetKeyUp(KeyCode.Mouse0))
            { 
                PutTileDown(GetTileVector()); 
            }

        }


    }







    /// <summary>
    /// Polls for level completion each physics step, but only while no level change is running.
    /// </summary>
    private void FixedUpdate()
    {
        if(!Load)
        {
            IsLoad();

        }


    }





    /// <summary>
    /// Copies the unlock level and both sound settings into SteamStorage before SaveLoadFile.Save
    /// receives it; called after each level advance.
    /// </summary>
    public void onsave()
    {
        SteamStorage.UnlockLevel = _UnlockLevel;
        SteamStorage.Bgm = SoundSett.Bgm;
        SteamStorage.Sound = SoundSett.Sound;
        SaveLoadFile.Save(SteamStorage);
    }



    /// <summary>
    /// LevelGrade 7, for example, loads the Resources path Level/7. The tag lookup has to run
    /// before instanceLevel, which reads the tilemap fields it fills.
    /// </summary>
    private void LoadScene()
    {
        Instantiate(Resources.Load("Level/" + LevelGrade.ToString()));

        TileTag();
        instanceLevel();

    }

    #region  Scane_Tag_Set
    private void TileTag()
    {
        // FindGameObjectWithTag returns one object, which is why CleanOldLevelData untags the
        // previous grid before destroying it.
        GameObject Rootnode = GameObject.FindGameObjectWithTag("TileGrid");
        TileGrid = Rootnode.GetComponent<Grid>();
        // GetComponentInChildren also searches the object itself, so this is the root's own
        // transform, and enumerating a Transform yields only its direct children.
        Transform transforms = Rootnode.GetComponentInChildren<Transform>();
        foreach (Transform child in transforms)
        {
            SetTiletag(child.gameObject.GetComponent<Tilemap>());

        }

    }

    /// <summary>
    /// Returns true once every spawned target is destroyed; an empty list also counts as cleared.
    /// </summary>
    private bool CheckTarge()
    {
        foreach (var item in TargetGameobject)
        {
            if (item != null)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Shows four dot frames 0.15 s apart, 0.6 s in all, then hides the label.
    /// </summary>
    IEnumerator LoadingShow()
    {
        LoadText.gameObject.SetActive(true);

        LoadText.text = "Loading.";
        yield return new WaitForSeconds(0.15f);
        LoadText.text = "Loading..";
        yield return new WaitForSeconds(0.15f);
        LoadText.text = "Loading...";
        yield return new WaitForSeconds(0.15f);
        LoadText.text = "Loading....";
        yield return new WaitForSeconds(0.15f);


        LoadText.gameObject.SetActive(false);

    }

    /// <summary>
    /// Waits 1 s after the last target goes, then either moves on to the next level or, once past
    /// MaxLevelGrade, loads build scene 3.
    /// </summary>
    IEnumerator LoadNextLevel()
    {
        yield return new WaitForSeconds(1f);
        StartCoroutine(LoadingShow());
        // Finishing level 29 loads level 30; finishing level 30 fails this test and loads scene 3.
        if (LevelGrade < MaxLevelGrade)
        {
            CleanOldLevelData();
            StartCoroutine(LoadingShow());

            // The old level is destroyed before this wait and the new one is loaded after it,
            // while the loading text is on screen.
            yield return new WaitForSeconds(0.65f);
            LevelGrade += 1;
            // The unlock level only rises: from level 4 with _UnlockLevel 6, the new level 5
            // leaves it at 6, while with _UnlockLevel 4 it becomes 5.
            if (LevelGrade >= _UnlockLevel)
            {
                _UnlockLevel = LevelGrade;
            }
            UnlockLevel = _UnlockLevel;

            LoadScene();
            // Lets FixedUpdate resume checking, now against the newly spawned targets.
            Load = false;
            onsave();



        }
        else
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene(3);
        }
    }

    /// <summary>
    /// Removes the level grid and everything spawned under LevelData, empties the object lists and
    /// drops the tilemap references, so the next level starts from empty lists and fields.
    /// </summary>
    private void CleanOldLevelData()
    {
        // Destroy takes effect later in the frame, so untagging first keeps the dying grid out of
        // a TileGrid tag lookup.
        TileGrid.gameObject.tag = "Untagged";
        Destroy(TileGrid.gameObject);
        Transform transforms = LevelData.GetComponentInChildren<Transform>();
        foreach (Transform child in transforms)
        {
            Destroy(child.gameObject);
        }
        ItemList.Clear();
        TargetGameobject.Clear();
        Baseitem.Clear();

        WallTile = null;
        BaseTile = null;
        TargetTile = null;
        ItemTile = null;
        BaseItem = null;
        FlipTile = null;


    }

    /// <summary>
    /// Flips Load to true and starts the level change; while Load stays true FixedUpdate no longer
    /// calls this, so the coroutine starts once per cleared level.
    /// </summary>
    private void IsLoad()
    {
        if (CheckTarge())
        {
            Load = !Load;
            StartCoroutine(LoadNextLevel());

        }



    }

    /// <summary>
    /// Tags other than the six listed are ignored and leave the fields untouched.
    /// </summary>
    private void SetTiletag(Tilemap tilemap)
    {
        switch (tilemap.tag)
        {
            case "Target":
                TargetTile = tilemap;
                break;

            case "Base":
                BaseTile = tilemap;
                break;

            case "Wall":
                WallTile = tilemap;
                break;

            case "BaseItem":
                BaseItem = tilemap;
                break;

            case "ItemSave":
                ItemTile = tilemap;
                break;

            case "Flip":
                FlipTile = tilemap;
                break;
            default:

                break;
        }





    }

    /// <summary>
    /// Spawns a target on every TargetTile cell, then items from ItemTile and BaseItem chosen by
    /// sprite, each into its own list. Each tilemap is then made transparent so only the spawned
    /// objects show.
    /// </summary>
    private void instanceLevel()
    {
        gridOnWake = new SceneBaseTile(TileGrid, TargetTile, TargetPreformGameobject, TargetGameobject, LevelData);
        gridOnWake.GridonWake();
        SetTileColor(TargetTile);

        gridOnWake = new SceneItleTile(TileGrid, ItemTile, ItemSaveLists, ItemList, LevelData);
        gridOnWake.GridonWake();
        SetTileColor(ItemTile);
        gridOnWake = new SceneItleTile(TileGrid, BaseItem, ItemSaveLists, Baseitem, LevelData);
        gridOnWake.GridonWake();
        SetTileColor(BaseItem);








        LevelText.text = LevelGrade.ToString();
    }

    private void SetTileColor(Tilemap tilemap)
    {
        // Alpha 0 hides the tilemap while its tiles stay readable for HasTile and GetSprite.
        tilemap.color = new Color(0, 0, 0, 0);
    }
    #endregion


    #region MouserGet
    /// <summary>
    /// Casts a ray from the world point under touch 0 along +z for 10 units. The mask -257 clears
    /// only bit 8, so layer 8 is the one layer skipped, and the method returns the hit object or
    /// null.
    /// </summary>
    private GameObject GetWorldObject()
    {
        Vector3 vector3 = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
        LayerMask layerMask = -257;
        RaycastHit2D hit = Physics2D.Raycast(vector3, Vector3.forward, 10, layerMask);
        if (hit.collider != null)
        {
            return hit.collider.gameObject;
        }
        return null;

    }

    private Vector3 GetWorldVector()
    {
        return Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }

    /// <summary>
    /// Usable only while a touch is down, as it reads GetTouch(0).
    /// </summary>
    private Vector3Int GetTileVector()
    {
        Vector3 vector3 = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
        return TileGrid.WorldToCell(vector3);

    }
    #endregion

    #region Mouser_Move
    /// <summary>
    /// Parents the effect to LevelData so it is removed with the level.
    /// </summary>
    private void SetAnim(GameObject Anim, Vector3 vector3)
    {
        Instantiate(PutAnim, vector3, Quaternion.identity, LevelData.transform);
    }

    /// <summary>
    /// Drop sequence for the held item. Flip and range effects fire only on a base cell, the range
    /// display is cleared either way, and then the item returns to the Default layer, snaps to the
    /// centre of the cell under touch 0 and is released.
    /// </summary>
    private void PutTile(Vector3Int vector3Int)
    {
        if (inBasetile(vector3Int))
        {
            PlayFlipBoom();
            PlayBoomRangeAnim();

        }
        PlayBoomRangeAnimRemove();
        MouseTile.layer = LayerMask.NameToLayer("Default");
        var pos = TileGrid.GetCellCenterWorld(GetTileVector());
        MouseTile.transform.position = pos;
        SetAnim(PutAnim, pos);
        // From here MouseTile is null, so Update goes back to the pick-up branch.
        MouseTile = null;


        hasmouseobjcet = false;
        PlayAudio(PutAudio);

    }

    private void PlayFlipBoom()
    {
        if (MouseTile.GetComponent<IEFlipBoom>() != null)
        {
            MouseTile.GetComponent<IEFlipBoom>().File();
        }
    }

    private void PlayBoomRangeAnim()
    {
        if(MouseTile.GetComponent<IEBoomRangeAnim>() != null)
        {
            MouseTile.GetComponent<IEBoomRangeAnim>().BoomRangeAnim();
        }
    }




    private void PlayBoomRangeAnimRemove()
    {
        if (MouseTile.GetComponent<IEBoomRangeAnim>() != null)
        {
            MouseTile.GetComponent<IEBoomRangeAnim>().CleanRangeAnim();
        }
    }


    public bool inBasetile(Vector3Int vector3Int)
    {
        return BaseTile.HasTile(vector3Int);
    }

    public bool isWallTileHasTile(Vector3Int vector3Int)
    {
        return WallTile.HasTile(vector3Int);
    }

    /// <summary>
    /// True only when the FlipTile cell holds exactly the Yes tile asset.
    /// </summary>
    private bool YesCheck(Vector3Int vector3Int)
    {
        if (FlipTile.GetTile(vector3Int) == Yes)
        {
            return true;
        }
        else {
            return false;
        }
    }
    private bool inFlipTile(Vector3Int vector3Int)
    {
        return FlipTile.HasTile(vector3Int);
    }

    /// <summary>
    /// With nothing under the touch, the item is placed, whether or not a Flip tilemap exists. Over
    /// another object, it is placed only on levels with a Flip tilemap and only if it carries
    /// IEFlipBoom; otherwise it stays held and keeps following the touch.
    /// </summary>
    private void PutTileDown(Vector3Int vector3Int)
    {


        if (GetWorldObject() == null)
        {
            if (FlipTile != null)
            {
                // PutTile clears MouseTile, so only one of these two checks can place the item.
                if (MouseTile != null && MouseTile.GetComponent<IEFlipBoom>() == null)
                {
                    PutTile(vector3Int);
                }
                if (MouseTile != null)
                {
                    PutTile(vector3Int);
                }

            }
            if (FlipTile == null)
            {
                if (MouseTile != null)
                {
                    PutTile(vector3Int);
                }
            }
        }

        // The raycast runs again after any drop above, and the MouseTile check stops a second
        // placement.
        if (GetWorldObject() != null && FlipTile != null)
        {
            if (MouseTile != null && MouseTile.GetComponent<IEFlipBoom>() != null)
            {
                PutTile(vector3Int);
                PlayAudio(PutAudio);
            }



        }

    }

    private void PlayAudio(AudioClip clip)
    {
        AudioSource.clip = clip;
        // The clip is assigned even when sound is off; it only plays when SoundSett.Sound is set.
        if (SoundSett.Sound)
        {
            AudioSource.Play();
        }
    }

    /// <summary>
    /// Base items and targets are fixed parts of the level; only objects in neither list, such as
    /// items from ItemTile, can be picked up.
    /// </summary>
    private bool Isbaseitem(GameObject T)
    {
        foreach (GameObject item in Baseitem)
        {
            if (T == item)
            {
                return true;
            }
        }
        foreach (GameObject item in TargetGameobject)
        {
            if(T == item)
            {
                return true;
            }
        }
        return false;
    }
    #endregion
    private void isCanDetonate()
    {
        if (GetWorldObject() != null && GetWorldObject().GetComponent<IEBoomButton>() != null && MouseTile == null && inBasetile(GetTileVector()))
        {
            GetWorldObject().GetComponent<IEBoomButton>().BoomButton();
        } 
    }

    private void SetMouseObject()
    {
        if (MouseTile == null && GetWorldObject() != null && Isbaseitem(GetWorldObject()) == false)
        {
            MouseTile = GetWorldObject();
            // The carried object sits on the MouseBoom layer until PutTile restores Default.
            MouseTile.layer = LayerMask.NameToLayer("MouseBoom");
            hasmouseobjcet = true;
        }


    }

    private void DestroyGetMouseObject()
    {
        Destroy(GetWorldObject());
    }
    private void FollowMouse()
    {

        Vector3 vector3 = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
        // Keeps the item's own z, since the converted touch point carries the camera's z.
        MouseTile.transform.position = new Vector3(vector3.x, vector3.y, MouseTile.transform.position.z);

    }

    /// <summary>
    /// Spawns one copy of a single prefab at the centre of each filled cell, flattened to z 0 and
    /// parented to LevelData. Each copy is appended to the list object the caller passed in, so the
    /// caller's list fills.
    /// </summary>
    public class SceneBaseTile : IEGridOnWake
    {
        private Grid BaseGrid;
        private Tilemap _Tile;
        private GameObject PreformGameobject;
        private List<GameObject> gameObjects;
        private GameObject InstantiateObject;
        private GameObject LevelDataParent;


        public SceneBaseTile(Grid BaseGrid, Tilemap _Tile, GameObject PreformGameobject, List<GameObject> gameObjects, GameObject LevelDataParent)
        {
            this.BaseGrid = BaseGrid;
            this._Tile = _Tile;
            this.PreformGameobject = PreformGameobject;
            this.gameObjects = gameObjects;
            this.LevelDataParent = LevelDataParent;
        }
        public void GridonWake()
        {
            foreach (var item in _Tile.cellBounds.allPositionsWithin)
            {
                // cellBounds can span empty cells, hence the HasTile check.
                if (_Tile.HasTile(item))
                {
                    var center = BaseGrid.GetCellCenterWorld(item);
                    InstantiateObject = Instantiate(PreformGameobject, new Vector2(center.x, center.y), Quaternion.identity, LevelDataParent.transform);
                    gameObjects.Add(InstantiateObject);

                }
            }


        }
    }

    /// <summary>
    /// Works like SceneBaseTile but picks the prefab for each cell by sprite; cells whose sprite
    /// matches no prefab are skipped.
    /// </summary>
    public class SceneItleTile : IEGridOnWake
    {
        private Grid Grid;
        private Tilemap _Tile;
        private List<GameObject> PreformGameobject;
        private List<GameObject> gameObjects;
        private GameObject InstantiateObject;
        private GameObject LevelDataParent;


        public SceneItleTile(Grid BaseGrid, Tilemap _Tile, List<GameObject> GameobjectList, List<GameObject> gameObjects, GameObject LevelDataParent)
        {
            Grid = BaseGrid;
            this._Tile = _Tile;
            PreformGameobject = GameobjectList;
            this.gameObjects = gameObjects;
            this.LevelDataParent = LevelDataParent;
        }

        /// <summary>
        /// Returns the first prefab whose SpriteRenderer sprite equals the tile's sprite, or null.
        /// </summary>
        private GameObject GetObject(Vector3Int vector3)
        {
            Sprite sprite = _Tile.GetSprite(vector3);
            foreach (var item in PreformGameobject)
            {
                if (item.GetComponent<SpriteRenderer>().sprite == sprite)
                {
                    return item;
                }
            }
            return null;
        }

        public void GridonWake()
        {
            foreach (var item in _Tile.cellBounds.allPositionsWithin)
            {
                if (_Tile.HasTile(item))
                {
                    var center = Grid.GetCellCenterWorld(item);
                    GameObject prefab = GetObject(item);
                    if (prefab != null)
                    {
                        InstantiateObject = Instantiate(prefab, new Vector2(center.x, center.y), Quaternion.identity, LevelDataParent.transform);
                        gameObjects.Add(InstantiateObject);
                    }

                }
            }


        }
    }
}
