/*
 * Plays a morph-animation clip on the scene object named NPC_IRA_Body, picked by an index from 0
 * to 7. The object is looked up by name once and kept in a static field that every caller shares.
 */
using UnityEngine;

/*
 * Function to control animation for IRA when having conversation
 */

[System.Serializable]
public class IRA_Conv : MonoBehaviour {
 
 [System.NonSerialized]
 static GameObject ira = null;
 [System.NonSerialized]
 static bool talking = false;
 
 public static void PlayConvAnim(int i)
 {
  // The name lookup runs only while the cache is empty. If no such object exists, the call does
  // nothing, and the next call searches again.
  if(!ira)
  {
   ira = GameObject.Find("NPC_IRA_Body");
   if(!ira) {
    return;
   }
  }
   
  if(talking) return;
  
  talking = true;
  // An index outside 0 to 7 matches no case, so no clip plays.
  switch(i)
  {
   case 0:  
    ira.GetComponent<MegaMorphAnimator>().PlayClip("default");
   break;
   
   case 1:
    ira.GetComponent<MegaMorphAnimator>().PlayClip("conv_1");
   break;
   
   case 2:
    ira.GetComponent<MegaMorphAnimator>().PlayClip("conv_2");
   break;
   
   case 3:
    ira.GetComponent<MegaMorphAnimator>().PlayClip("conv_3");
   break;
   
   case 4:
    ira.GetComponent<MegaMorphAnimator>().PlayClip("conv_4");
   break;
   
   case 5:
    ira.GetComponent<MegaMorphAnimator>().PlayClip("conv_5");
   break;
   
   case 6:
    ira.GetComponent<MegaMorphAnimator>().PlayClip("conv_6");
   break;
   
   case 7:
    ira.GetComponent<MegaMorphAnimator>().PlayClip("senyum2");
   break;
  } 
  talking = false;
 }

 public virtual void Main() {
 }
}
