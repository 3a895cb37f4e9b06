/*
 * Keeps a foot sensor 0.6 units below the player and uses its trigger contacts to land the player
 * on platforms. While the sensor overlaps a "platform" or "moving_platform" collider and the
 * player is not already grounded and is not moving upward, the landing sound plays, arm and foot
 * open, on_ert is set and jump state is cleared, the player's collider is set back to its standing
 * shape, and the trail object is removed. Wall-contact flags and head pose are reset on every stay
 * frame on a static platform, whether or not a landing happened.
 */
using UnityEngine;

public class foot_player : MonoBehaviour
{
    private player pl;
    private GameObject pl_go;

    // Start is called before the first frame update
    void Start()
    {
        pl_go = GameObject.Find("player(Clone)");
        pl = pl_go.GetComponent<player>();
    }

    // Update is called once per frame
    void Update()
    {
        // Both branches give the same 0.6 offset, so the saved hero choice makes no difference to
        // where the sensor sits.
        if(PlayerPrefs.GetString("hero")== "1" || PlayerPrefs.GetString("hero") == "3")
        transform.position = new Vector2(pl_go.transform.position.x, pl_go.transform.position.y - 0.6f);
        else
        transform.position = new Vector2(pl_go.transform.position.x, pl_go.transform.position.y - 0.6f);
        
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "platform")
        {
            // Only lands when the player is not grounded yet and its vertical speed is zero or
            // downward, so rising up through a platform does not count as a landing.
            if(!pl.on_ert && pl.rb.velocity.y <= 0)
            {
                pl.prizem_AS();

                if (pl.right)
                {
                    pl.arm.open();
                }
                if (pl.left)
                {
                    pl.arm.open1();
                }
                if(pl.foot.left)
                {
                    pl.foot.open1();
                }
                if(pl.foot.right)
                {
                    pl.foot.open();
                }
                
                pl.on_ert = true;
                pl.second_jump = false;
                pl.moving_upor = false;

                if (!pl.robot)
                {
                    // Standing collider for non-robot heroes: offset y -1.436313 and size 1.712697
                    // by 5.589554.
                    pl.GetComponent<BoxCollider2D>().offset = new Vector2(0, -1.436313f);
                    pl.GetComponent<BoxCollider2D>().size = new Vector2(1.712697f, 5.589554f);

                }
                else
                {
                    // For the robot, the x offset and x size come from this foot object's own
                    // BoxCollider2D, and only the y values are fixed.
                    pl.GetComponent<BoxCollider2D>().offset = new Vector2(GetComponent<BoxCollider2D>().offset.x, -1.06399f);
                    pl.GetComponent<BoxCollider2D>().size = new Vector2(GetComponent<BoxCollider2D>().size.x, 4.844906f);
                }
                pl.default_collider.isTrigger = false;
                Destroy(GameObject.Find("Trail_player(Clone)"));
            }
            // These resets run on every stay frame on a static platform, even when the player is
            // already grounded.
            pl.upor_left = false;
            pl.upor = false;
            pl.upor_jump = false;
            pl.head.transform.localScale = new Vector3(1, 1, 1);
            pl.head.transform.rotation = Quaternion.Euler(0, 0, 0);

        }
        if (collision.gameObject.tag == "moving_platform")
        {
            // Set on every stay frame over a moving platform. Nothing in this method clears it.
            pl.moving_platform = true;
            if (!pl.on_ert && pl.rb.velocity.y <= 0)
            {
                pl.prizem_AS();
                pl.default_collider.isTrigger = false;

                if (!pl.robot)
                {
                    // Moving platforms resize collider_ rather than the BoxCollider2D fetched
                    // directly in the static-platform branch, to the same standing values.
                    pl.collider_.offset = new Vector2(0, -1.436313f);
                    pl.collider_.size = new Vector2(1.712697f, 5.589554f);
                }
                else
                {
                    pl.collider_.offset = new Vector2(GetComponent<BoxCollider2D>().offset.x, -1.06399f);
                    pl.collider_.size = new Vector2(GetComponent<BoxCollider2D>().size.x, 4.844906f);
                }

                if (pl.right)
                {
                    pl.arm.open();
                }
                if (pl.left)
                {
                    pl.arm.open1();
                }
                if (pl.foot.left)
                {
                    pl.foot.open1();
                }
                if (pl.foot.right)
                {
                    pl.foot.open();
                }

                pl.on_ert = true;
                pl.second_jump = false;
                pl.moving_upor = false;
                Destroy(GameObject.Find("Trail_player(Clone)"));
                pl.head.transform.rotation = Quaternion.Euler(0, 0, 0);
            }
        }
    }
}
