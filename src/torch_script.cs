/*
 * Flickers the attached Light by moving its intensity between about 2 and 3 in steps of 0.1 each
 * frame, reversing at either end, and adds 0 to 0.1 of random jitter. The random start between 2.1
 * and 2.9 keeps several torches out of step.
 */
using UnityEngine;

public class torch_script : MonoBehaviour
{
    private Light torch;
    private float torchValue;
    private float torchRandomizer;
    private bool goesUp;

    // Start is called before the first frame update
    void Start()
    {
        torch = GetComponent<Light>();
        torchValue = Random.Range (2.1f,2.9f);
        goesUp = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (goesUp)
        {torchValue = torchValue+0.1f;
            // Comparing with >= and <= lets the direction flip even when repeated 0.1 float steps
            // land slightly past 3 or 2.
            if(torchValue >= 3f)
            {goesUp = false;
            }
        }
        else
        {torchValue = torchValue-0.1f;
            if(torchValue <= 2f)
            {goesUp = true;
            }
        }
        torchRandomizer = Random.Range (0f,0.1f);
        torch.intensity = torchValue + torchRandomizer;
        
        
    }
}
