/*
 * Runs a stove cooking timer. The first interaction starts FoodProcess, which keeps restarting and
 * advancing foodStatus, and StoveAlarm, which sets IsBeeping after 30 seconds. An interaction
 * while beeping spawns a good or bad turkey, depending on foodStatus, and at most one is spawned.
 */
using UnityEngine;
using System.Collections;

public class EventStove : Event
{
    // 0 no food, 1 cooking, 2 good food
    public AudioClip ovenBeep;
    public bool IsBeeping = false;
    public GameObject goodTurk;
    public GameObject badTurk;
    public GameObject stoveAni;
    private bool makingFood = false;
    /// <summary>
    /// Goes up by one on each FoodProcess pass with no upper limit: 1 at start, 2 after 20 seconds,
    /// 3 after 35, then one more every 15 seconds.
    /// </summary>
    private int foodStatus = 0;
    private int timetilFood = 20;
    private bool onlyOneFood = false;
    public override void PlayEvent()
    {
        stoveAni.SetActive(false);
        if (!makingFood)
        {
            AudioSource.PlayClipAtPoint(activateSound, this.transform.position);
            StartCoroutine("FoodProcess");
        }

        if (IsBeeping)
        {

            // The alarm fires at 30 seconds, while foodStatus is still 2, so only a press before
            // the 35-second pass gets the good turkey.
            if (foodStatus == 2 && !onlyOneFood)
            {
                Instantiate(goodTurk, new Vector3(8.627076f, 8.671641f, 0), Quaternion.identity);
                onlyOneFood = true;
            }
            else 
            {
                if (!onlyOneFood)
                {
                    Instantiate(badTurk, new Vector3(8.627076f, 8.671641f, 0), Quaternion.identity);
                    onlyOneFood = true;
                }            
            }
            stoveAni.SetActive(false);
            IsBeeping = false;

        }
        // Set after the first call so later calls never start a second FoodProcess chain.
        makingFood = true;
    }

    public void OnDrawGizmos()
    {
        base.OnDrawGizmos();
    }

    public IEnumerator FoodProcess()
    {
        foodStatus++;
        if (foodStatus == 2)
        {
            timetilFood = 15;
        }

        if (foodStatus == 1)
        {
            StartCoroutine("StoveAlarm");
        }
        yield return new WaitForSeconds(timetilFood);
        AudioSource.PlayClipAtPoint(ovenBeep, this.transform.position);
        StartCoroutine("FoodProcess");
    }

    public IEnumerator StoveAlarm()
    {
        yield return new WaitForSeconds(30);
        if (IsBeeping == false)
        {
            AudioSource.PlayClipAtPoint(ovenBeep, this.transform.position);
            stoveAni.SetActive(true);
            IsBeeping = true;
        }
    }
}
