/*
 * Cycles a TV through three channel pictures. The first interaction only turns it on, and the next
 * three each replace the shown picture. A fifth removes the picture, turns the set off and rewinds
 * to channel 0.
 */
using UnityEngine;
using System.Collections;

public class EventTv : Event 
{
    bool isOn = false;
    int channelIterator = 0;
    string[] channels = new string[3];
    string currentChannel = " ";
    public GameObject[] channelPics = new GameObject[3];
    private GameObject tvscreens;
    public AudioClip[] tvSounds = new AudioClip[3];

    void Awake()
    {
        channels[0] = "Cartoons";
        channels[1] = "Sports";
        channels[2] = "Science";
        channelIterator = 0;

    }

    public override void PlayEvent()
    {
        Debug.Log("Event Tv");
        if (isOn)
        {
            if (tvscreens != null)
            {
                tvscreens.GetComponent<AudioSource>().Stop();
                Destroy(tvscreens.gameObject);
            }
            // Once all three channels have been shown, channelIterator is 3. The early return
            // keeps the block below from switching the set straight back on.
            if (channelIterator > 2)
            {
                channelIterator = 0;
                isOn = false;
                AudioSource.PlayClipAtPoint(deactivateSound, this.transform.position);
                return;
            }
            tvscreens = (GameObject)Instantiate(channelPics[channelIterator], new Vector3(11.97283f, 9.103065f, 0.06f), Quaternion.identity);
            currentChannel = channels[channelIterator];
            channelIterator++;

        }

        if (!isOn)
        {
            isOn = true;
            Debug.Log("Tv On");
        }



    }

    public void OnDrawGizmos()
    {
        base.OnDrawGizmos();
    }

    /// <summary>
    /// Plays activateSound once a second by restarting itself, and stops at the first pass that
    /// finds isOn false.
    /// </summary>
    public override IEnumerator SoundPlay()
    {
        if (isOn)
        {
            AudioSource.PlayClipAtPoint(activateSound, this.transform.position);
            yield return new WaitForSeconds(1f);
            StartCoroutine("SoundPlay");
        }
    }
}
