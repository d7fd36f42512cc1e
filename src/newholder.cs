/*
 * Turns the track around the player between three faces and passes the player's inputs on. pos
 * records the face: 1 at z 0, 2 at z -90 and 3 at z 90. While dead is false, Update reads arrow
 * keys and single-finger swipes. It turns left or right and sends up and down moves to the player
 * found by PlayerCheck. Other objects set the movement mode through SendMessage to OnTunnel,
 * SideAngle, OnAir or OnSlide. Only tunnel mode rotates the holder, and side-angle mode just
 * forwards SwipeLeft.
 */
using UnityEngine;

public class newholder : MonoBehaviour
{



   public GameObject secondcamera;

   public bool onair;
   public bool sideangle;

   /// <summary>
   /// True from Start until NotDead, PlayerRestart or DeadNew clears it; DeadCheck sets it again.
   /// While true, all input is ignored.
   /// </summary>
   public bool dead;

   private GameObject player;


   public GameObject MessageTarget;

   public bool slide;

   public bool tunnel = true;


   public int speed = 10;

   public int pos = 1;


   private Vector2 StartPos;

   /// <summary>
   /// Pixels a tracked finger must travel before it counts as a swipe: a 15 px drag does nothing,
   /// 25 px fires.
   /// </summary>
   public float minMovement = 20;

   public bool sendUpMessage = true;
   public bool sendDownMessage = true;
   public bool sendLeftMessage = true;
   public bool sendRightMessage = true;

   /// <summary>
   /// fingerId of the touch being tracked, or -1 when none is; only one finger is followed at a
   /// time.
   /// </summary>
   private int SwipeID = -1;

   // Use this for initialization
   void Start()
   {
       dead = true;
       pos = 1;
       PlayerCheck();
    


   }

   // Update is called once per frame
   void Update()
   {


       if (!dead)
       {


           // The up arrow and an upward swipe both send SwipeLeft to the player.
           if (Input.GetKeyDown(KeyCode.UpArrow))
           {

               player.gameObject.SendMessage("SwipeLeft");


           }



           if (Input.GetKeyDown(KeyCode.DownArrow))
           {

               player.gameObject.SendMessage("SwipeDown");


           }




           if (Input.GetKeyDown(KeyCode.LeftArrow))
           {

               TurnLeft();


           }



           if (Input.GetKeyDown(KeyCode.RightArrow))
           {

               TurnRight();

           }



           if (MessageTarget == null)
           {

               MessageTarget = gameObject;

           }



           foreach (Touch touch in Input.touches)
           {

               // A local pos that hides the face field inside the loop; the field is not touched
               // here.
               Vector2 pos = touch.position;



               // Get Input




               if (touch.phase == TouchPhase.Began && SwipeID == -1)
               {

                   SwipeID = touch.fingerId;

                   StartPos = pos;

               }






               else if (touch.fingerId == SwipeID)
               {

                   Vector2 dPos = pos - StartPos;



                   // Fires once per touch: SwipeID is reset, so later Moved events of the same
                   // finger are ignored. Example: dPos (30, -10) has magnitude about 31.6 > 20,
                   // and |x| > |y| with x > 0, so it calls TurnRight.
                   if (touch.phase == TouchPhase.Moved && dPos.magnitude > minMovement)
                   {

                       SwipeID = -1;



                       // On a tie such as (20, 20), the vertical branch wins.
                       if (Mathf.Abs(dPos.x) > Mathf.Abs(dPos.y))
                       {

                           if (sendRightMessage && dPos.x > 0)
                           {

                               TurnRight();


                           }

                           else
                               if (sendLeftMessage && dPos.x < 0)
                               {

                                   TurnLeft();



                               }

                       }



                       else
                           if (sendUpMessage && dPos.y > 0)
                           {

                               player.gameObject.SendMessage("SwipeLeft");



                           }

                           else
                               if (sendDownMessage && dPos.y < 0)
                               {

                                   player.gameObject.SendMessage("SwipeDown");


                               }


                   }


                   // Cancel Swipe



                   else if (touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended)
                   {

                       SwipeID = -1;

                   }



               }



           }






       }



   }


   /// <summary>
   /// In tunnel mode, face 1 goes to 2 (z -90) and face 3 back to 1. On face 2 no rotation happens,
   /// but SwipeLeft is still sent.
   /// </summary>
   void TurnLeft()
   {



       if (tunnel)
       {
           player.gameObject.SendMessage("SwipeLeft");

           if (pos == 1)
           {

               pos = 2;

               iTween.RotateTo(gameObject, iTween.Hash("z", -90, "easeType", iTween.EaseType.easeOutCubic));


           }


           // Tested after the first block, but a face just set to 2 fails it, so one press moves
           // only one step.
           if (pos == 3)
           {

               pos = 1;

               iTween.RotateTo(gameObject, iTween.Hash("z", 0, "easeType", iTween.EaseType.easeOutCubic));

           }


       }



       if (sideangle)
       {


           player.gameObject.SendMessage("SwipeLeft");

       }

   }





   /// <summary>
   /// Rotate right, mirroring TurnLeft: face 1 goes to 3 and 2 goes back to 1; on face 3 nothing
   /// turns.
   /// </summary>
   void TurnRight()
   {





       if (tunnel)
       {
           player.gameObject.SendMessage("SwipeLeft");


           // Face 3 set here fails the pos == 2 test below, so one press turns only once.
           if (pos == 1)
           {

               pos = 3;


               iTween.RotateTo(gameObject, iTween.Hash("z", 90, "easeType", iTween.EaseType.easeOutCubic));

           }



           if (pos == 2)
           {
               iTween.RotateTo(gameObject, iTween.Hash("z", 0, "easeType", iTween.EaseType.easeOutCubic));
               pos = 1;


           }


       }




       if (sideangle)
       {


           player.gameObject.SendMessage("SwipeLeft");

       }

   }

   void DeadCheck()
   {


       dead = true;

   }

   void NotDead()
   {

       dead = false;
       pos = 1;
       // pos is reset to 1 without rotating; SetHolderRotation is the method that turns the holder
       // back to z 0.
       gameConfigs.mee.runActions(gameConfigs.INGAME_page);

   }



   void PlayerCheck()
   {



       // Returns only an active object, so Menu sends this after activating the chosen model.
       player = GameObject.FindWithTag("Player");
   }



   void PlayerRestart()
   {

       pos = 1;



       dead = false;


   }





   void SideAngle()
   {

       tunnel = false;
       sideangle = true;
       onair = false;


   }

   void OnTunnel()
   {

       tunnel = true;
       sideangle = false;
       onair = false;

   }


   void OnAir()
   {


       // Two tweens on the second camera: down to y 5 at once, then to y 8.68 after 0.5 s.
       iTween.MoveTo(secondcamera, iTween.Hash("y", 5f, "easeType", iTween.EaseType.easeOutSine));

       iTween.MoveTo(secondcamera, iTween.Hash("y", 8.68f, "delay", .5f, "easeType", iTween.EaseType.easeOutSine));


       tunnel = false;
       sideangle = false;
       onair = true;

   }


    

   void SetHolderRotation()
   {

       iTween.RotateTo(gameObject, iTween.Hash("z", 0, "easeType", iTween.EaseType.easeOutCubic));


   }


   void DeadNew()
   {

       dead = false;

   }


   /// <summary>
   /// Sets slide, but none of the other mode methods clear it.
   /// </summary>
   void OnSlide()
   {
       slide = true;
       tunnel = false;
       sideangle = false;
       onair = false;

   }



}
