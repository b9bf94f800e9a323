/*
 * Resizes a UI panel's height to fit its children, recalculating only when the child count
 * changes.
 */
using UnityEngine;

public class panelScaler : MonoBehaviour
{
    [SerializeField] private float height = 300;
    [SerializeField] private float offset = 10;
    private RectTransform transform_rect;
    private int oldChildCount;
    // Start is called before the first frame update
    void Start()
    {
        transform_rect = GetComponent<RectTransform>();
    }

    void LateUpdate()
    {
        // oldChildCount starts at 0, so an empty panel is never resized.
        if (transform.childCount == oldChildCount)
            return;
        float f = transform.childCount;
        // With three children, 3*300 + 2*10 + 20 = 940.
        float TargetHeight = (f * height) + ((f - 1) * offset) + 20;
        transform_rect.sizeDelta = new Vector2(0, TargetHeight);
        oldChildCount = transform.childCount;


    }
}
