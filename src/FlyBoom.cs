using System;
using System.Collections;
using UnityEngine;
public class FlyBoom : MonoBehaviour, IeFlyBoom
{
	public void Boom()
	{
		print("fly");
		base.StartCoroutine(this.Fly());
	}

	private void Start()
	{
		base.GetComponent<BoxCollider2D>().isTrigger = true;
	}

	private void Update()
	{
		if (this.ismove)
		{
			// Heads for the point 100 units from the bomb in the chosen direction, at one unit per
			// second.
			base.transform.position = Vector3.MoveTowards(base.transform.position, base.transform.position + (Vector3)this.GetVector(this.direction) * 100f, Time.deltaTime);
		}
	}

	private Vector2 GetVector(FlyBoom.Direction direction)
	{
		if (direction == FlyBoom.Direction.Down)
		{
			return Vector2.down;
		}
		if (direction == FlyBoom.Direction.Left)
		{
			return Vector2.left;
		}
		if (direction == FlyBoom.Direction.Right)
		{
			return Vector2.right;
		}
		if (direction == FlyBoom.Direction.Up)
		{
			return Vector2.up;
		}
		throw new Exception("No GetVector");
	}

	private IEnumerator Fly()
	{
		yield return new WaitForSeconds(0.1f);
		// Repeated Boom calls each start a coroutine, but this flag lets only the first one
		// launch.
		if (!this.isFlyBoom)
		{
			print("fly");
			this.isFlyBoom = true;
			// The collider stays a trigger until launch, so OnCollisionEnter2D cannot fire before
			// flight.
			base.GetComponent<BoxCollider2D>().isTrigger = false;
			this.ismove = true;
		}
		yield break;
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
		// The bomb destroys itself on its first collision, whatever it hit.
		Destroy(base.gameObject);
	}

	public FlyBoom.Direction direction;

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
