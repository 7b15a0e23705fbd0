/*
 * While startMaking is true, spawns a bubble every timeAfterMakeBubble seconds at a random x from
 * 2 left to 7 right of this object, picks its level from a weighted roll, and parents it here.
 */
using UnityEngine;

public class bubbleMakerScript : MonoBehaviour {

    public float timeAfterMakeBubble;
    public GameObject[] allBubblePrefab;

    private float myTime;

    public bool startMaking
    {
        private get;
        set;
    }

    // Use this for initialization
    void Start()
    {
        myTime = Time.timeSinceLevelLoad;
    }

    // Update is called once per frame
    void Update()
    {
        if (myTime < Time.timeSinceLevelLoad && startMaking)
        {
            // Integer roll 0 to 19: level 6 for 1 value in 20, level 5 for 2, levels 4 and 3 for 3
            // each, level 2 for 4, level 1 for the other 7.
            int randomLvl = Random.Range(0, 20);
            int bubbleLvl = 0;
            switch (randomLvl)
            {
                case 8:
                    bubbleLvl = 6;
                    break;
                case 9:
                case 13:
                    bubbleLvl = 5;
                    break;
                case 6:
                case 11:
                case 12:
                    bubbleLvl = 4;
                    break;
                case 5:
                case 7:
                case 18:
                    bubbleLvl = 3;
                    break;
                case 2:
                case 3:
                case 4:
                case 10:
                    bubbleLvl = 2;
                    break;
                default:
                    bubbleLvl = 1;
                    break;
            }

            Vector3 tempPosition = new Vector3(Random.Range(this.transform.position.x - 2, this.transform.position.x + 7), this.transform.position.y, this.transform.position.z);
            // Level n uses prefab n - 1, so allBubblePrefab needs at least six entries.
            GameObject tempBubble = Instantiate(allBubblePrefab[bubbleLvl - 1], tempPosition, Quaternion.identity) as GameObject;
            tempBubble.GetComponent<bubbleScript>().number = bubbleLvl;
            tempBubble.transform.parent = this.transform;
            myTime = Time.timeSinceLevelLoad + timeAfterMakeBubble;
        }
    }
}
