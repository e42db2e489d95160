/*
 * Plays the attached particle system once and, after its start lifetime multiplier in seconds,
 * deactivates the GameObject so GameManager's explosion pool can reuse it; the ParticleSystem is
 * looked up on first use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ParticleController : MonoBehaviour
{
    private ParticleSystem parSys;

    public void StartExplosion()
    {
            if (parSys == null)
            {
                parSys = GetComponent<ParticleSystem>();
            }
            StartCoroutine(Exploding());
      
    }

   private IEnumerator Exploding()
    {
      
            parSys.Play();
            yield return new WaitForSeconds(parSys.main.startLifetimeMultiplier);
            this.gameObject.SetActive(false);
      
    }
}
