/*
 * Settles an enemy shot's collision: objects tagged Player or Friend take its damage through their
 * script's DoDamage when that component exists, any hit not tagged Bullet calls Remove, and every
 * hit spawns an impact.
 */
using UnityEngine;

public class EnemyBullet : PlayerBullet {

	public override void OnCollisionEnter2D(Collision2D collision){
		if(collision.transform.tag == "Player"){//判断是否碰撞到玩家
			PlayerScript player = collision.transform.GetComponent<PlayerScript>();
			if(player != null){//判断时候存在玩家
				player.DoDamage(damage);//进行造成伤害的方法传参
			}
			Remove();//清除子弹			
		}
		else if(collision.transform.tag == "Friend"){
			//do damage
			EnemyScript enemy = collision.transform.GetComponent<EnemyScript>();
			if(enemy != null){
				enemy.DoDamage(damage);
			}						
			Remove();
		}
		else if(collision.transform.tag != "Bullet"){
			Remove();
		}
		// Runs after every branch, Bullet-tagged hits included.
		GameObject newImpact = Instantiate(wallHit);
		newImpact.transform.position = collision.contacts[0].point;
	}
}
