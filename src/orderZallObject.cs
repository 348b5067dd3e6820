using UnityEngine;

public class orderZallObject : MonoBehaviour
{
    public SpriteRenderer[] targetSprites;
    // Start is called before the first frame update
    void Start()
    {
        // Sorted once at start with the same -y rule as PJ; sprites moved later keep this order.
        foreach (SpriteRenderer s in targetSprites)
        {
            s.sortingOrder = (int)-s.transform.position.y;
        }
    }
}
