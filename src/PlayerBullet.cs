/*
 * Moves a pooled bullet toward a target point and sphere-casts ahead of it each frame. Every hit
 * tagged as a target is destroyed, and the bullet keeps flying. The flight ends through Reset when
 * the bullet reaches the point, hits anything else, or one second passes. Reset scores the flight,
 * counts a miss, deactivates the bullet and can end the game.
 */
using UnityEngine;
using System;

public class playerBullet : Ace
{
    public float BulletSpeed = 2f;

    public LayerMask mask;

    public bool canUpdate;

    public Vector3 targetPos;

    public float radius;

    /// <summary>
    /// Counts the targets this flight destroyed, and Reset turns the count into score.
    /// </summary>
    int DestroyedBySingleBulletCount;

    public static EventHandler OnCollisionBullet;
    public static EventHandler OnReachPoint;
    public TrailRenderer trailRender;

    /// <summary>
    /// Stays false when a flight hits no target, so Reset records it as a miss.
    /// </summary>
    bool isHitedTarget;

    public override void OnEnable()
    {

    }

    public void FireBullet(Vector3 target)
    {
        targetPos = target;
        thisTrans.LookAt(target);
        // Cancelling first leaves only one one-second timeout for each flight.
        if (IsInvoking("Reset"))
        {
            CancelInvoke("Reset");
        }

        Invoke("Reset", 1);

        canUpdate = true;
        isHitedTarget = false;
        trailRender.enabled = true;
    }
    public void FireBulletStraight(Quaternion rotation)
    {
        // The target is 1000 units along forward, measured from the world origin. The given
        // rotation then replaces the rotation that LookAt set.
        FireBullet(transform.forward * 1000);
        transform.rotation = rotation;
    }

    // Update is called once per frame
    void Update()
    {
        if (canUpdate)
        {
            thisTrans.position =
            Vector3.MoveTowards(transform.position,
             targetPos,
              BulletSpeed * Time.deltaTime);

            // The sphere sits one radius ahead of the bullet and sweeps another radius forward,
            // along the layers in mask.
            var hitColliders = Physics.SphereCastAll(thisTrans.position + thisTrans.forward * radius, radius, thisTrans.forward, radius, mask);


            foreach (var item in hitColliders)
            {
                // A flight that something other than a target ended takes no more hits.
                if (!canUpdate)
                    return;
                OnCollisionEnterHit(item.transform);
            }

            // check reach to target  
            if (Vector3.Distance(thisTrans.position, targetPos) < 0.01f)
            {
                Reset();
            }
        }
    }

    public void Reset()
    {
        if (!isHitedTarget)
        {
            // A flight with no target hit also resets the kill streak to 0.
            Ace.missedShots++;
            Ace.KillStreak = 0;
        }
        if (OnReachPoint != null)
            OnReachPoint(thisTrans.position, null);

        canUpdate = false;

        // For example, 3 targets hit by one bullet with MaxPointForBottleShoot 10 adds 30. The count
        // belongs to this flight, so a pooled bullet starts its next one from 0.
        Ace.GameScore += Ace.MaxPointForBottleShoot * DestroyedBySingleBulletCount;
        DestroyedBySingleBulletCount = 0;

        transform.position = Vector3.zero;
        gameObject.SetActive(false);
        if (AceEvents.AceActionCall != null)
            AceEvents.AceActionCall("UpdateUi", null);

        // When every target is destroyed, this branch does nothing, so running out of bullets or
        // time does not end the game here.
        if (Ace.TargetDestroyed == Ace.TotalTargets)
        {
        }
       else if (Ace.CurrentBullets == 0 || Ace.gameTime <= 0)
        {
            AceEvents.OnGameEnd(string.Empty, null);
        }

        trailRender.enabled = false;
    }





    private void OnCollisionEnterHit(Transform incoming)
    {

        // Any tag that contains "Target" counts as a target.
        if (incoming.tag.Contains("Target"))
        {

            DestroyedBySingleBulletCount += 1;
            incoming.GetComponent<Target>().OnDestroyed();
            isHitedTarget = true;
        }
        else
        {
            // A non-target hit ends the flight at once, so the pending timeout is cancelled first.
            if (IsInvoking("Reset"))
            {
                CancelInvoke("Reset");
            }
            Reset();
        }
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        // Draws the same sphere that Update casts, for the editor view.
        Gizmos.DrawWireSphere(transform.position+ transform.forward * radius, radius);
    }
}
