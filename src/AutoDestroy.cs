using UnityEngine;

/// <summary>
/// æ·»åŠ æ­¤è„šæœ¬åï¼Œå¯¹è±¡åœ¨?_destroyTime ä¹‹åè‡ªåŠ¨é”€æ¯?
/// </summary>
public class AutoDestroy : MonoBehaviour
{
	private float _startTime;

	public float _destroyTime = 1f;

	void Start ()
	{
		_startTime = Time.time;
	}

	void Update ()
	{
		// Strict comparison: with the default of 1, the object goes on the first frame after one
		// second.
		if (Time.time - _startTime > _destroyTime)
		{
			// åˆ é™¤æ¸¸æˆå¯¹è±¡
			Destroy(gameObject);
		}
	}
}
