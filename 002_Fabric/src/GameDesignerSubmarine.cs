/*
 * An inspector panel of tuning values for the submarine level. SaveVariables copies them onto the
 * obstacle generator and the submarine movement component. Nothing takes effect until it is
 * called, and each call overwrites those fields with the panel's current values.
 */
using UnityEngine;


public class GameDesignerSubmarine : MonoBehaviour
{
	 
	[Header("Obstacle Generator")]
	public ObstacleGenerator obstacleGenerator;
	[Tooltip("The speed obstacles will have")]
	public int obstacleSpeed;
	[Tooltip("The delay first obstacle will have")]
	public float firstSpawnDelay;
	[Tooltip("The time that generator will wait to spawn another obstacle")]
	public float spawingRate;
	[Tooltip("Multiplier for obstacles speed")]
	public int speedMultiplier;
	[Tooltip("Time to wait to see a special obstacle")]
	public float timeForSpecial;
	[Tooltip("Distance between obstacles")]
	public float distanceBetweenObstacles;
	[Header("Submarine Movement")]
	public SmoothUpAndDown submarineMovement;
	[Tooltip("What unit is the bottom")]
	public float bottom = -3.5F;
	[Tooltip("What unit is the top")]
	public float top =  5.5f;
	[Tooltip("NEED TO MODIFY BEFORE PLAYING - Max rotation of the submarine")]
	public float maxRotation = 20f;
	[Tooltip("Vertical speed")]
	public float maxVerticalSpeed =8;
	
		

	public void SaveVariables()
	{
		//ObstacleGenerator Vars
		obstacleGenerator.speed = obstacleSpeed;
		obstacleGenerator.firstSpawnDelay = firstSpawnDelay;
		obstacleGenerator.spawingRate = spawingRate;
		obstacleGenerator.speedMultiplier = speedMultiplier;
		obstacleGenerator.timeForSpecial = timeForSpecial;
		obstacleGenerator.distanceBetweenObstacles = distanceBetweenObstacles;
		//SubMarine Vars
		submarineMovement.minDepth = bottom;
		submarineMovement.maxDepth = top;
		submarineMovement.maxRotation = maxRotation;
		// The vertical speed is written only to upSpeed.
		submarineMovement.upSpeed = maxVerticalSpeed;
	}



}
