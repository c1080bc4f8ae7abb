/*
 * Launches the object as a projectile after a short delay and resolves what it hits. Boom starts
 * Fly, which waits 0.1 seconds and then makes the collider solid and sets ismove. From then on,
 * Update moves the object one step each frame. On its first collision, it calls the hit object's
 * IeBoom, IeTransmit or IeRedBoom handlers, removes it if tagged, and destroys itself.
 */
using System;
using System.Collections;
using UnityEngine;
public class FlyBoom : MonoBehaviour, IeFlyBoom
{
	public void Boom()
	{
		print("fly");
		StartCoroutine(Fly());
	}

	private void Start()
	{
		// The object stays a trigger, so OnCollisionEnter2D cannot fire until Fly turns the
		// collider solid.
		GetComponent<BoxCollider2D>().isTrigger = true;
	}

	private void Update()
	{
		if (ismove)
		{
			// Heads for the point 100 units from the bomb in the chosen direction, at one unit per
			// second.
			transform.position = Vector3.MoveTowards(transform.position, transform.position + (Vector3)GetVector(direction) * 100f, Time.deltaTime);
		}
	}

	private Vector2 GetVector(Direction direction)
	{
		if (direction == Direction.Down)
		{
			return Vector2.down;
		}
		if (direction == Direction.Left)
		{
			return Vector2.left;
		}
		if (direction == Direction.Right)
		{
			return Vector2.right;
		}
		if (direction == Direction.Up)
		{
			return Vector2.up;
		}
		// This is reached only by a Direction value outside the four named members.
		throw new Exception("No GetVector");
	}

	private IEnumerator Fly()
	{
		yield return new WaitForSeconds(0.1f);
		// The isFlyBoom flag makes a repeated Boom call after launch do nothing.
		if (!isFlyBoom)
		{
			print("fly");
			isFlyBoom = true;
			GetComponent<BoxCollider2D>().isTrigger = false;
			ismove = true;
		}
	}

	public void OnCollisionEnter2D(Collision2D collision)
	{
		if (collision.gameObject.GetComponent<IeBoom>() != null)
		{
			collision.gameObject.GetComponent<IeBoom>().Boom();
		}
		if (collision.gameObject.GetComponent<IeTransmit>() != null)
		{
			collision.gameObject.GetComponent<IeTransmit>().transmit();
		}
		if (collision.gameObject.GetComponent<IeRedBoom>() != null)
		{
			collision.gameObject.GetComponent<IeRedBoom>().Boom();
		}
		if (collision.gameObject.tag == "Target" || collision.gameObject.tag == "Candestroy")
		{
			Destroy(collision.gameObject);
		}
		// The bomb is destroyed on every collision, including with untagged objects.
		Destroy(gameObject);
	}

	public Direction direction;

	private bool isFlyBoom;

	private bool ismove;

	public enum Direction
	{
		Left,
		Right,
		Up,
		Down
	}
}
