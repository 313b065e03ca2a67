using UnityEngine;

/// <summary>
/// Moves its object along the Bezier curve of its control points at speed units a second and stops
/// at the last point. Disabled, it stands still.
/// </summary>
public class BezierMover : MonoBehaviour
{
	public Transform[] points;
	public float speed;

	//The curve, sampled once at Start
	Vector3[] path;
	int next;
	const int samples = 50;

	void Start()
	{
		path = new Vector3[samples + 1];
		for (int i = 0; i <= samples; i++)
		{
			path[i] = PointAt(i / (float)samples);
		}
	}

	void Update()
	{
		float step = speed * Time.deltaTime;
		while (step > 0 && next < path.Length)
		{
			float gap = Vector3.Distance(transform.position, path[next]);
			transform.position = Vector3.MoveTowards(transform.position, path[next], step);
			if (gap > step)
			{
				break;
			}
			step -= gap;
			next++;
		}
	}

	//De Casteljau: the point of the curve at t from 0 to 1
	Vector3 PointAt(float t)
	{
		Vector3[] p = new Vector3[points.Length];
		for (int i = 0; i < p.Length; i++)
		{
			p[i] = points[i].position;
		}
		for (int k = p.Length - 1; k > 0; k--)
		{
			for (int i = 0; i < k; i++)
			{
				p[i] = p[i] + (p[i + 1] - p[i]) * t;
			}
		}
		return p[0];
	}
}
