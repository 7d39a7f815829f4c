/*
 * Patrols along x at a fixed speed between min and max. Start sets the speed to 6. At either bound
 * it turns around and turns its mesh child to face the new direction.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;



public class Obstacle : MonoBehaviour
{
    public float speed;
    public float min;
    public float max;
    public Vector3 direction;
    public Transform mesh;
    void Start()
    {
        direction = Vector3.right;
        speed = 6;
    }


    void Update()
    {
        transform.Translate(direction * speed * Time.deltaTime);
        if (transform.position.x >= max)
        {
            direction = Vector3.left;
            // Only the child mesh turns, so the root's local axes, which Translate uses, stay
            // unchanged.
            mesh.rotation = Quaternion.Euler(0,180,0);
        }
        else if (transform.position.x <= min)
        {
            direction = Vector3.right;
            mesh.rotation = Quaternion.Euler(0, 0, 0);
        }
    }
}
