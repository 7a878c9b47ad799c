/*
 * Cursor marker for one player: it follows the selected minion each frame and spins its sprite.
 * When nothing is selected it is parked far off at x = 1000.
 */
using UnityEngine;

public class PlayerCursor : MonoBehaviour
{
    private Player player;

    public Minion selected;

    public static PlayerCursor Create(Player player)
    {
        PlayerCursor newCursor = ((GameObject)Instantiate(Resources.Load("Prefabs/UI/PlayerCursor"))).GetComponent<PlayerCursor>();
        newCursor.player = player;
        newCursor.transform.position = Vector3.right * 1000f;

        return newCursor;
    }

    public void ChangeTarget(Minion target)
    {
        // Only the reference changes; the cursor moves onto the target on the next Update.
        selected = target;
    }

    public void Deselect()
    {
        selected = null;
        transform.position = Vector3.right * 1000f;
    }

    public Transform spriteTransform;

    // Update is called once per frame
    void Update()
    {
        // The spin of 90 degrees per second about Z runs even with no selection; spriteTransform
        // must be assigned before the first Update, since it is used without a null check.
        spriteTransform.Rotate(Vector3.forward * 90f * Time.deltaTime);
        if(selected == null)
        {
            return;
        }

        transform.position = selected.transform.position;
    }
}
