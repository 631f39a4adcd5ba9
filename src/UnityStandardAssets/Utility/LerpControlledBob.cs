/*
 * Produces a one-off bob offset. DoBobCycle, run as a coroutine, ramps m_Offset from 0 to
 * BobAmount over BobDuration seconds and back again, and callers read the value through Offset.
 */
using System.Collections;
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    [System.Serializable]
    public class LerpControlledBob
    {
        public float BobDuration;
        public float BobAmount;


        private float m_Offset = 0f;


        // provides the offset that can be used
        public float Offset()
        {
            return m_Offset;
        }


        public IEnumerator DoBobCycle()
        {
            // make the camera move down slightly
            float t = 0f;
            while (t < BobDuration)
            {
                m_Offset = Mathf.Lerp(0f, BobAmount, t/BobDuration);
                t += Time.deltaTime;
                // Each pass waits for a fixed update, so the offset steps at the physics rate.
                yield return new WaitForFixedUpdate();
            }
            
            // make it move back to neutral
            t = 0f;
            while (t < BobDuration)
            {
                m_Offset = Mathf.Lerp(BobAmount, 0f, t/BobDuration);
                t += Time.deltaTime;
                yield return new WaitForFixedUpdate();
            }
            // Resets to exactly zero, since the last lerp sample stops short of t reaching
            // BobDuration.
            m_Offset = 0f;
        }
    }
}
