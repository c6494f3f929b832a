/*
 * Plays facial morph clips on the MegaMorphAnimator attached to this object, using a flag per clip
 * so that repeated calls do not restart a clip that is already running. cut1 and cut2 are
 * one-shot, since nothing shown resets their flags; the scared, breath and hit morphs clear each
 * other's flags, so each can play again only after another of the three has run.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Linda_morph : MonoBehaviour
{
	public bool faceIsPlaying;
	public int MorphState;
	
	public bool cut1_morph;
	public bool cut2_morph;
	
	public bool takut_morph;
	public bool breath_morph;
	public bool hit_morph;
	
	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
		
		
	}
	
	public virtual void cut1_Morph()
	{
		// Once cut1_morph is set, later calls do nothing for the rest of this component's life.
		if(!cut1_morph){
			((MegaMorphAnimator)gameObject.GetComponent(typeof(MegaMorphAnimator))).PlayClip("m_cutscene_tut_01");
			cut1_morph = true;
		}
	}
	public virtual void cut2_Morph()
	{
		if(!cut2_morph){
			((MegaMorphAnimator)gameObject.GetComponent(typeof(MegaMorphAnimator))).PlayClip("m_cutscene_tut_02");
			cut2_morph = true;
		}
	}
	
	public virtual void takutMorph()
	{
		// Clearing the breath and hit flags lets either of those clips start again on its next
		// call.
		if(!takut_morph){
			((MegaMorphAnimator)gameObject.GetComponent(typeof(MegaMorphAnimator))).PlayClip("m_scared");
			takut_morph =true;
			breath_morph = false;
			hit_morph = false;
		}		
	}
	public virtual void breathMorph()
	{
		if(!breath_morph){
			((MegaMorphAnimator)gameObject.GetComponent(typeof(MegaMorphAnimator))).PlayClip("m-breath_2");

			
			takut_morph = false;
			breath_morph = true;
			hit_morph = false;
		}		
	}
	
	/// <summary>
	/// Being an iterator, this body runs only when it is started with StartCoroutine. A direct call
	/// does nothing.
	/// </summary>
	public virtual IEnumerator hitMorph()
	{
		if(!hit_morph){				
			((MegaMorphAnimator)gameObject.GetComponent(typeof(MegaMorphAnimator))).PlayClip("m_hit_02");
			takut_morph = false;
			breath_morph = false;
			hit_morph = true;
			// After three seconds the face returns to the scared clip. takutMorph still skips it
			// if takut_morph has been set again in the meantime.
			yield return new WaitForSeconds(3);
			takutMorph();
		}
				
	}
	public virtual void Main()
	{
	}
}
