/*
 * Drives one enemy: a NavMeshAgent walks it to random waypoints while body and gun turn each frame
 * toward the object named "PlayerController". Once it has arrived and the player is within 30
 * units, it plays the firing animation and casts throttled rays, and a hit on "Player" shrinks
 * GameController's static health bar. Damage reports the kill to GameController's static counters
 * and destroys the enemy.
 */
using UnityEngine;

public class EnemyController : MonoBehaviour 
{
    public GameObject enemyMesh;

    private NavMeshAgent agent;
    public GameObject[]  agentDesitnationTarget;
    private float currentTime;
    private float destinationChangeRate = 10.0f;

	private float enemyFireRate;
	private float enemyCurrentTime;

    public GameObject gunAI;

	public float health;

    // Use this for initialization
	void Start () 
    {
        currentTime = Time.time;
		enemyCurrentTime = Time.time;
		// Shot interval grows with level: level 5 gives 0.2 + 5 × 0.04 = 0.4 seconds.
		enemyFireRate = .2f + PlayerPrefs.GetInt("currentLevel") * .04f;

        agent = GetComponent<NavMeshAgent>();
        // The integer Random.Range excludes its upper bound, so only entries 0 to 3 are picked.
        agent.SetDestination(agentDesitnationTarget[Random.Range(0,4)].transform.position);
	}
	
	// Update is called once per frame
	void Update () 
    {
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(GameObject.Find("PlayerController").transform.position - transform.position), Time.deltaTime * 6);
        gunAI.transform.rotation = Quaternion.Slerp(gunAI.transform.rotation, Quaternion.LookRotation(GameObject.Find("PlayerController").transform.position - gunAI.transform.position), Time.deltaTime * 3);
        
        // Combat happens only once the agent is within 1 unit of its waypoint.
        if (agent.remainingDistance < 1f)
        {           
            if (Vector3.Distance(GameObject.Find("PlayerController").transform.position, transform.position) < 30.0f)           
			{
				enemyMesh.animation.Play("Fire_squat");
				fireAtPlayer();
				// A new waypoint is chosen at most every 10 seconds, and only while the player is
				// in range.
				if (Time.time > currentTime + destinationChangeRate)
				{
                	currentTime = Time.time;
                	agent.SetDestination(agentDesitnationTarget[Random.Range(0,4)].transform.position); 
				}   
			}
			else
            {
                enemyMesh.animation.Play("IDLE");
            }             
        }       
		else
		{
			// Play is called only when switching from fire or idle, so the run clip isn't
			// restarted each frame.
			if(enemyMesh.animation.IsPlaying("Fire_squat") || enemyMesh.animation.IsPlaying("IDLE"))
			{
				enemyMesh.animation.Play("Fire_Runing");
			}
		}
	}

	private void fireAtPlayer()
	{
		if (Time.time > enemyCurrentTime + enemyFireRate)
		{
			enemyCurrentTime = Time.time;
			RaycastHit hitObj;
			if (Physics.Raycast(transform.position, transform.forward, out hitObj))
			{
				Debug.DrawLine(transform.position, hitObj.point, Color.red);
				// The 2.0 floor matches GameController's loss check, so hits stop once the player
				// has lost.
				if (hitObj.collider.gameObject.name == "Player" && GameController.playerHealthBarWidth > 2.0f)
				{
					GameController.playerHealthBarWidth -= 1.0f;
					GameController.updatePlayerHealthBar();
				}
			}
		}
	}

	// The player's weapons send Damage to what they hit. The kill counts once, when the health
	// first runs out.
	private void Damage(float damage)
	{
		if (health <= 0.0f)
			return;
		health -= damage;
		if (health <= 0.0f)
		{
			GameController.enemyDeathCounter++;
			// GameController spawns the next wave when this counter reaches 13.
			GameController.waveIndexCounter++;
			GameController.addScore = true;
			GameController.updateEnemiesCount();
			Destroy(gameObject);
		}
	}
}
