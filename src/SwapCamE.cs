/*
 * Moves this object in x and y toward one of the LookObjects, either directly or smoothed with
 * SmoothDamp, while an on-screen Swap button cycles which one is chosen.
 */
using UnityEngine;

public class SwapCamE : MonoBehaviour {

	public int MaxCam=1;
	public Transform[] LookObjects;
	public int CamNum;

	public bool smooth=true;
	public Transform target;
	public float smoothTime;
	private Vector2 velocity;

	public bool Getswap=true;
	int x = 1;
	int y = 1;
	int b = 1;
	int c = 1;




	// Update is called once per frame
	void Update ()
	{

		if(Getswap)
		{
			// The target follows CamNum only while Getswap is true.
			target = LookObjects[CamNum];
			
		}
		if(target)
		{
			if(smooth)
			{
				transform.position=new Vector3(Mathf.SmoothDamp(transform.position.x, target.position.x, ref velocity.x, smoothTime),Mathf.SmoothDamp(transform.position.y, target.position.y, ref velocity.y, smoothTime), transform.position.z);

			}else{		
				transform.position=new Vector3(target.position.x, target.position.y, transform.position.z);
			}

		}

	}

	void Start ()
	{
		// MaxCam becomes the last valid index, so CamSwap wraps after it; three objects give
		// MaxCam 2 and the order 0, 1, 2, 0.
		MaxCam=LookObjects.Length-1;

		if(GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation=true;

	}

    void CamSwap()
    {
        if (CamNum == MaxCam)
            CamNum = 0;
        else
            CamNum++;
    }

	void OnGUI()
	{

        if (GUI.Button(new Rect(10 * x, 70 * y, 50 * b, 30 * c), "Swap"))
            CamSwap();
	}
}
