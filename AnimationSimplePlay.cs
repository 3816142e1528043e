/*
 * Restarts the named clip on the referenced Animation, looping at the set speed, whenever that
 * component is idle.
 */
using System;
using UnityEngine;
            [System.Serializable()]
            public class AnimationSimplePlay : MonoBehaviour
            {	
                public Animation MyAnimation;

                public string animationName;

                public float speed;
			
                public void Update()
                {
                    // Runs only while nothing plays, so a looping clip is not restarted each
                    // frame.
                    if (!MyAnimation.isPlaying)
                    {
                        MyAnimation[animationName].speed = speed;
                        MyAnimation.wrapMode = WrapMode.Loop;
                        MyAnimation.Play(animationName);
                    }
                }
            }
