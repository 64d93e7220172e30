/*
 * Destroys its GameObject once more than _destroyTime seconds of game time have passed since
 * Start.
 */
using UnityEngine;

/// <summary>
/// 添加此脚本后，对象在 _destroyTime 之后自动销毁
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
		if (Time.time - _startTime > _destroyTime)
		{
			// 删除游戏对象
			Destroy(gameObject);
		}
	}
}
