using UnityEngine;

/// <summary>
/// Follows the runner at the offset it starts with; at the finish it moves to the final view point.
/// </summary>
public class CamFollow : MonoBehaviour {

    public Transform target;
    public Transform final_view;
    public float speed;

    public bool is_active;
    public bool is_final;

    Vector3 offset;

    void Start () {
        offset = transform.position - target.position;
    }

    void LateUpdate () {
        if (is_active)
        {
            transform.position = target.position + offset;
        }
        if (is_final)
        {
            transform.position = Vector3.MoveTowards(transform.position, final_view.position, speed * Time.deltaTime);
        }
    }
}
