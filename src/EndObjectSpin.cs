/*
 * Bobs the object up and down while spinning it about Z. Every max frames (30 by default) the
 * vertical direction reverses, so the bob height depends on frame rate.
 */
using UnityEngine;

public class EndObjectSpin : MonoBehaviour {

    int index;
	public float direction = 0.3f;
	public int max = 30;
	public float speed = 0.25f;

	void Update () {

        transform.Translate(new Vector3(0, direction, 0) * speed * Time.deltaTime);
        transform.Rotate(new Vector3 (0,0,50) * Time.deltaTime);
		index++;

		if (index == max){
			direction = direction * -1.0f;
			index = 0;
		}

	}
}
