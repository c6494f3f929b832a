/*
 * Shows a conversation box across the bottom of the screen, fades its dark backdrop in and out
 * with iTween, and steps through scripted exchanges chosen by convId. Start creates the backdrop,
 * sets the global game status to conversation and runs processConvo for the first step. OnGUI then
 * draws the text and calls processConvo again on a button click or when a countdown runs out. Each
 * exchange takes two steps: the first sets up text, answers and a display mode, and the second
 * goes idle and passes the reply to the callback. StopConvo fades out and then switches to the
 * Game scene.
 */
using System;
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class ConvoController : MonoBehaviour 
{
    [System.NonSerialized]
    private static ConvoController convoController;
     public int convId;
     public ICallable callback;
     public string callbackParam;

     Texture2D image1;
     Texture2D image2;
     Texture2D image3;
     Texture2D shader;
     Texture2D currentImage;

     Rect screenRect;
     double alphaScreen;
     private string currentDialog;

     UnityScript.Lang.Array aSources;

     /// <summary>
     /// Fade phase: OPEN and CLOSE make FadeEnd start a tween, WAIT and EXIT mark a running fade-in
     /// or fade-out, and NONE follows the scene switch.
     /// </summary>
     CS state;

     private ICallable DelegateGUI;

     /// <summary>
     /// 0 means the exchange needs setting up, 1 that it is shown and the next processConvo call
     /// finishes it, 2 that it is done.
     /// </summary>
     int convoState;

     CONVTYPE convoType;

     UnityScript.Lang.Array answers;

     /// <summary>
     /// Set only by the answer buttons, to a 1-based index. It is not reset, so exchanges without
     /// answers report the last value, or 0.
     /// </summary>
     int reply;

     Vector3 scale;
     System.Object svMat;
     float originalWidth = DreadOutMenu.originalWidth;
     float originalHeight = DreadOutMenu.originalHeight;

     /// <summary>
     /// Seconds left before answers show or a wait ends. Exchanges that don't set it see the value
     /// left over.
     /// </summary>
     float timer = -1;
     [System.NonSerialized]
     public static bool spaceKeyPressed;

     static ConvoController () 
	{
	}

     public static void  Close()
    {
        // Goes through the instance registered in Awake, which fades out and leaves for the Game
        // scene.
        convoController.StopConvo();
    }

    public virtual void Start()
    {
        shader = DreadOutMenu.CreateShader(Color.black);
        StartConvo();
    }

    public virtual void Awake()
    {
        convoController = this;
    }

    public virtual void StartConvo()
    {
        Debug.Log("ConvoController.StartConvo()");
        
        Level_Status.GameStatus = Level_Status.STATUS_CONVERSATION;
         currentDialog = Language.Convo(convId);

         state = CS.OPEN;
         // With state OPEN this starts the fade-in. Its completion calls FadeEnd again, which
         // finds WAIT and does nothing.
         FadeEnd(string.Empty);

         convoState = 0;
         processConvo();
    }
  
     /// <summary>
     /// Reuses the open box for another exchange without fading again. The new callback receives
     /// the reply of that exchange.
     /// </summary>
     public virtual void ContinueConvo( int xconvId , ICallable xcallback , string xparam  )
    {
         convId = xconvId;
         callback = xcallback;
         callbackParam = xparam;

         convoState = 0;
         processConvo();
    }

    public virtual void StopConvo()
    {
        Debug.Log("ConvoController.StopConvo()");
        state = CS.CLOSE;
        FadeEnd("Game");
        Level_Status.GameStatus = Level_Status.STATUS_INGAME;
    }

    public virtual void processConvo()
    {
        Debug.Log("ConvoController.processConvo() " + convId + "," + convoState);
        if (convId == 1)
        {
            if (convoState == 1)
            {
                convoState = 2;
                currentDialog = string.Empty;
                convoType = CONVTYPE.IDLE;
                // The reply goes out as text, for example "2" after the second answer.
                callback.Call(new object[]{string.Empty + reply});
            }
            else
            {
                convoType = CONVTYPE.DIALOG;
                currentDialog = Language.Convo(convId);

                answers = new UnityScript.Lang.Array();
                // Answer texts sit at convId*1000 plus 1 and plus 2, so exchange 1 reads entries
                // 1001 and 1002.
                answers.push(Language.Convo((convId * 1000) + 1));
                answers.push(Language.Convo((convId * 1000) + 2));

                convoState = 1;
				
                // The two answer buttons stay hidden for 15 seconds of repaint time.
                timer = 15;
            }
        }
        else if (convId == 2)
        {
            if (convoState == 1)
            {
                convoState = 2;
                currentDialog = string.Empty;
                convoType = CONVTYPE.IDLE;
                callback.Call(new object[]{string.Empty + reply});
            }
            else
            {
                // WAIT_DIALOG shows the text, then calls processConvo by itself once the 20
                // seconds run out, finishing the exchange with no input.
                timer = 20;
                convoType = CONVTYPE.WAIT_DIALOG;
                currentDialog = Language.Convo(convId);
                convoState = 1;
				
            }
        }
        else if (convId == 3)
        {
            if (convoState == 1)
            {
                callback.Call(new object[]{string.Empty + reply});
                convoState = 2;
                convoType = CONVTYPE.IDLE;
				
            }
            else
            {
                // No timer is set here, so the answers appear as soon as the leftover timer is at
                // or below zero.
                convoType = CONVTYPE.DIALOG;
                currentDialog = Language.Convo(convId);

                answers = new UnityScript.Lang.Array();
                answers.push(Language.Convo((convId * 1000) + 1));
                answers.push(Language.Convo((convId * 1000) + 2));

                convoState = 1;
            }
        }
        else if (convId == 4)
        {
            if (convoState == 1)
            {
                callback.Call(new object[]{string.Empty + reply});
                convoState = 2;
                convoType = CONVTYPE.IDLE;
            }
            else
            {
                // Waits for the Next button drawn in OnGUI.
                convoType = CONVTYPE.WAIT_SPACEBAR;
                currentDialog = Language.Convo(convId);
                convoState = 1;

            }
        }
        else if (convId == 5)
        {
            if (convoState == 1)
            {
                callback.Call(new object[]{string.Empty + reply});
                convoState = 2;
                convoType = CONVTYPE.IDLE;
				
            }
            else
            {
                // OPTION lists its answers with no delay; this exchange has a single entry.
                convoType = CONVTYPE.OPTION;
                currentDialog = Language.Convo(convId);

                answers = new UnityScript.Lang.Array();
                answers.push(Language.Convo((convId * 1000) + 1));

                convoState = 1;
            }
        }
        else if (convId == 6)
        {
            if (convoState == 1)
            {
                convoState = 2;
                currentDialog = string.Empty;
                convoType = CONVTYPE.IDLE;
                callback.Call(new object[]{string.Empty + reply});
            }
            else
            {
                timer = 20;
                convoType = CONVTYPE.WAIT_DIALOG;
                // Only the empty backdrop shows during this 20-second wait.
                currentDialog = string.Empty;
                convoState = 1;
				
            }
        }
        else if (convId == 10)
        {
            if (convoState == 1)
            {
                convoState = 2;
                currentDialog = string.Empty;
                convoType = CONVTYPE.IDLE;
                callback.Call(new object[]{string.Empty + reply});
            }
            else
            {
                timer = 35;
                convoType = CONVTYPE.WAIT_DIALOG;
                currentDialog = Language.Convo(convId);
                convoState = 1;
            }
        }
    }

    /// <summary>
    /// iTween's onupdate target: it receives each tweened value and stores it as the backdrop alpha
    /// used in OnGUI.
    /// </summary>
    public virtual void FadeScreen (double size)
    {
         alphaScreen = size;
    }

    /// <summary>
    /// Called both directly and as the iTween completion handler, so each call moves the fade one
    /// phase on. OPEN tweens alpha from 0 to 0.5 over half a second and becomes WAIT. CLOSE tweens
    /// back to 0, passing toScreen on as the completion parameter, and becomes EXIT. EXIT loads
    /// that scene and becomes NONE.
    /// </summary>
    public virtual void FadeEnd ( string toScreen  )
    {

         if (state == CS.OPEN)
         {
             iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "FadeEnd", "oncompleteparams", string.Empty, "onupdate", "FadeScreen", "time", 0.5f));
             state = CS.WAIT;
         }
         else if (state == CS.CLOSE)
         {
             iTween.ValueTo(gameObject, iTween.Hash("from", 0.5f, "to", 0, "easetype", iTween.EaseType.linear, "oncomplete", "FadeEnd", "oncompleteparams", toScreen, "onupdate", "FadeScreen", "time", 0.5f));
             state = CS.EXIT;
         }
         else if (state == CS.EXIT)
         {
             Debug.Log("ConvoController.FadeEnd " +toScreen);
             DreadOutMenu.SwitchScene(toScreen);
             state = CS.NONE;
         }
    }

    public virtual void Update()
    {
    }

    public virtual void OnGUI()
    {
        GUISkin skin = DreadOutMenu.GuiSkin();
        if (skin != null)
            GUI.skin = skin;

        startMatrix();
    
        // Layout is in design units that startMatrix scales to the screen. The box fills the
        // bottom quarter, and the text is inset by one eighth of the width and spans six eighths.
        int w = (int) (originalWidth/8);
        int h = (int) (originalHeight/4); 

        Color tempColor = GUI.color;
		 
        int topHeight = (int) (originalHeight - h + 10);
         GUI.color = new Color(1,1,1,(float)alphaScreen);
         GUI.DrawTexture(new Rect(0, originalHeight - h, originalWidth, h), shader);
         GUI.Label(new Rect(w, topHeight, w * 6, 100), currentDialog, "MyConvoLabel");

         if (convoType == CONVTYPE.WAIT_SPACEBAR)
         {
             if (GUI.Button(new Rect(originalWidth - 200, originalHeight - 50, 200, 50), Language.Text("Next"), "MyConvoStyle"))
             {
                 processConvo();
             }
         }
         
         if (convoType == CONVTYPE.CLOSE_KEY)
         {
             if (GUI.Button(new Rect(originalWidth - 200, originalHeight - 50, 200, 50), Language.Text("Ok"), "MyConvoStyle"))
             {
                 processConvo();
             }
         }

         if (convoType == CONVTYPE.DIALOG)
         {
             // OnGUI runs once per event, several times a frame, so the countdown only decreases
             // on Repaint to subtract one frame's time per frame.
             if (Event.current.type == EventType.Repaint) timer = timer - Time.deltaTime;

             if (timer > 0)
             {
             }
             else
             {
                 // A click stores the 1-based answer and finishes the exchange in the same pass.
                 if (GUI.Button(new Rect(100, topHeight + 90, originalWidth - 200, 30), answers[0] as string, "MyConvoOptions"))
                 {
                     reply = 1;
                     processConvo();
                 }
                 if (GUI.Button(new Rect(100, topHeight + 90 + 40, originalWidth - 200, 30), answers[1] as string, "MyConvoOptions"))
                 {
                     reply = 2;
                     processConvo();
                 }
             }
         }

         if (convoType == CONVTYPE.OPTION)
         {
             int buttonY = topHeight + 90;
             // Buttons stack 40 units apart, and each reply is its index plus one.
             for (int hitung = 0; hitung < answers.length; hitung++)
             {
                 if (GUI.Button(new Rect(100, buttonY, originalWidth - 200, 30), answers[hitung] as string, "MyConvoOptions"))
                 {
                     reply = hitung + 1;
                     processConvo();
                 }
                 buttonY = buttonY + 40;
             }

         }

         if (convoType == CONVTYPE.WAIT_DIALOG)
         {
             if (Event.current.type == EventType.Repaint) timer = timer - Time.deltaTime;
             if (timer > 0)
             {
             }
             else processConvo();
         }

         GUI.color = tempColor;
        endMatrix();
        spaceKeyPressed = false;

    }

    public virtual void startMatrix ()
    {
        // Takes the smaller of the width and height ratios so the whole design canvas fits. For a
        // 1280x720 design on a 1000x400 screen, the scale is 400/720, about 0.556.
        float smallerScale = UnityEngine.Screen.width/originalWidth;
        float scaleH = UnityEngine.Screen.height/originalHeight;
        
        if (scaleH < smallerScale)
        {    
            smallerScale = scaleH;
        }
          
        scale.x = smallerScale;
        scale.y = smallerScale;
        scale.z = 1;         
        Vector3 newGUIPosition = Vector3.zero;
        if (smallerScale != 1.0f)
        {
            // An offset applies only when the screen is smaller than the design and the scaled
            // canvas leaves space. In the example above the scaled width is about 711, giving an x
            // offset of about 144 that centres it.
            if (!((UnityEngine.Screen.width >= originalWidth) || (((smallerScale) * originalWidth) >= UnityEngine.Screen.width)))
            newGUIPosition.x = 0.5f*(UnityEngine.Screen.width - ((smallerScale) * originalWidth)); 
            if (!((UnityEngine.Screen.height >= originalHeight) || (((smallerScale) * originalHeight) >= UnityEngine.Screen.height)))
            newGUIPosition.y = 0.5f*(UnityEngine.Screen.height - ((smallerScale) * originalHeight));       
        }
             
        // The previous matrix is kept for endMatrix, so the two calls must pair within one OnGUI
        // pass.
        svMat = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(newGUIPosition, Quaternion.identity, scale);
             
    }

     public virtual void endMatrix()
    {
         GUI.matrix = (Matrix4x4)svMat;
    }

    public virtual void Main(){}
}
