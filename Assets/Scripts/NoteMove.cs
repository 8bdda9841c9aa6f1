/*
 * Slides its object left at 10 × Speed = 300 units per second and destroys the object once x falls
 * below -580.
 */
using UnityEngine;

public class NoteMove : MonoBehaviour
{
    int Speed = 30;

	void Start ()
	{
	}

	void Update ()
	{
        this.transform.position -= new Vector3(10f, 0f, 0f) * Time.deltaTime * Speed;
        IsOutOfRange();
	}

    void IsOutOfRange()
    {
        if (this.transform.position.x < -580f)
        {
            Destroy(this.gameObject);
        }
    }
}
