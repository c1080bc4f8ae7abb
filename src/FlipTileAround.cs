/*
 * Toggles tiles between No and Yes along four arms of length dircent (+x, +y, -x, -y) from a world
 * position, one world unit per step. Each arm stops at the first position that tagtile.inBasetile
 * rejects. tagtile is only created in TileFlip, so setTile cannot be used before TileFlip has run.
 */
using UnityEngine;
using UnityEngine.Tilemaps;

public class FlipTileAround : IEFlip
{
    FlipTagtile tagtile;
    public Vector3 Vector3;
    public int dircent;

    public TileBase No;
    public TileBase Yes;

    public FlipTileAround(Vector3 vector3,int dircent,TileBase No,TileBase Yes)
    {
        Vector3 = vector3;
        this.dircent = dircent;

        this.No = No;
        this.Yes = Yes;
    }

    public void TileFlip()
    {
        tagtile = new FlipTagtile();
        // Offset 0 is the centre, so each arm that reaches it also toggles the centre; if the
        // centre is rejected, every arm breaks at once and nothing changes.
        for(int T = 0; T <= dircent; T++)
        {
            Vector3 Filp = new Vector3(Vector3.x + T, Vector3.y, Vector3.z);
            if (tagtile.inBasetile(Filp) == false)
            {
                break;
            }
            if (tagtile.inBasetile(Filp) == true)
            {
                setTile(tagtile.GetTileVector3(Filp));
            }
        }

        for (int T = 0; T <= dircent; T++)
        {
            Vector3 Filp = new Vector3(Vector3.x, Vector3.y +T, Vector3.z);
            if (tagtile.inBasetile(Filp) == false)
            {
                break;
            }
            if (tagtile.inBasetile(Filp) == true)
            {
                setTile(tagtile.GetTileVector3(Filp));
            }
        }

        for (int T = 0; T <= dircent; T++)
        {
            Vector3 Filp = new Vector3(Vector3.x - T, Vector3.y, Vector3.z);
            if (tagtile.inBasetile(Filp) == false)
            {
                break;
            }
            if (tagtile.inBasetile(Filp) == true)
            {
                setTile(tagtile.GetTileVector3(Filp));
            }
        }


        for (int T = 0; T <= dircent; T++)
        {
            Vector3 Filp = new Vector3(Vector3.x , Vector3.y -T, Vector3.z);
            if(tagtile.inBasetile(Filp) == false)
            {
                break;
            }
            if(tagtile.inBasetile(Filp) == true)
            {
                setTile(tagtile.GetTileVector3(Filp));
            }
        }

        // Fifth toggle of the centre. Example: with dircent 1, a No centre and all cells accepted,
        // the four arms and this step toggle the centre five times, leaving Yes, while each arm
        // cell is toggled once.
        if (tagtile.inBasetile(Vector3) == true)
        {
            setTile(tagtile.GetTileVector3(Vector3));
        }

    }

    void setTile(Vector3Int vector3Int)
    {
        // Any tile other than No or Yes is left unchanged.
        if(tagtile.BaseTile.GetTile(vector3Int) == No)
        {
            tagtile.BaseTile.SetTile(vector3Int, Yes);
            return;
        }
        if(tagtile.BaseTile.GetTile(vector3Int) == Yes)
        {
            tagtile.BaseTile.SetTile(vector3Int, No);
            return;
        }
    }
}
