/*
 * Sets the ball's velocity when the flipper strikes it, driven by flipperButton's FlipperUpStart
 * and FlipperUpEnd events, which toggle moveUp. A ball that hits while the flipper is up is
 * launched from OnCollisionEnter. A ball already resting on the flipper when the button is pressed
 * is launched from FlipperUpStart, using the transform remembered at contact. Strength depends on
 * where the ball sits along the flipper, measured on x between minPos and maxPos.
 */
using UnityEngine;

public class Fliper : MonoBehaviour
{
  [SerializeField] private FlipperButton flipperButton;
  [SerializeField] private float         force = 80;
  [SerializeField] private float         minForce = 15;
  [SerializeField] private float         minPos = -2.89f;
  [SerializeField] private float         maxPos =  0.55f;
  [SerializeField] private float         horForce = 30;
  [SerializeField] private bool          leftFlipper;

  private Transform                      ballTransform;
  [SerializeField] private bool          moveUp;
  private bool                           onFlipper;

  void Start()
  {
    flipperButton.FlipperUpStart += FlipperUpStart;
    flipperButton.FlipperUpEnd   += FlipperUpEnd;
  }

  void OnDestroy()
  {
    flipperButton.FlipperUpStart -= FlipperUpStart;
    flipperButton.FlipperUpEnd -= FlipperUpEnd;
  }

  void OnCollisionEnter(Collision other)
  {
    onFlipper     = true;
    // The transform is kept even after OnCollisionExit; only onFlipper says whether the ball is
    // still in contact.
    ballTransform = other.transform;
    if(moveUp)
    {
      if(leftFlipper)
      {
        // Example with the defaults: the span is 3.44, so a ball at x -1.17 gives power 0.5 and
        // forward speed max(15, 40 + current z speed). Past 0.8 the tip adds sideways speed and
        // forward power falls: x 0.2 gives about 0.898, horPow about 2.9 and power about 0.51.
        float power = Mathf.Clamp((other.transform.position.x-minPos)/(maxPos-minPos),0,1);
        float horPow = 0;
        if(power>0.8f)
        {
          horPow = (power-0.8f)*horForce;
          power = (1-power)*5f;
        }else
        {
          horPow = 0;
        }
        // The y speed is zeroed, and forward speed is held between minForce and 90.
        Vector3 forceVect = new Vector3(horPow+other.rigidbody.velocity.x,0,Mathf.Min(90,Mathf.Max(minForce,power*force+other.rigidbody.velocity.z)));
        other.rigidbody.velocity = forceVect;
      }else
      {
        // This expression equals the left flipper's, so both sides compute the same power from x.
        float power = Mathf.Clamp(-(minPos-other.transform.position.x)/(maxPos-minPos),0,1);
        float horPow = 0;
        if(power>0.8f)
        {
          horPow = (power-0.8f)*horForce;
          power = (1-power)*5f;
        }else
        {
          horPow = 0;
        }
        Vector3 forceVect = new Vector3(horPow+other.rigidbody.velocity.x,0,Mathf.Min(90,Mathf.Max(minForce,power*force+other.rigidbody.velocity.z)));
        other.rigidbody.velocity = forceVect;
      }
    }
    // The hit sound plays on every contact, whether or not the flipper is up.
    audio.PlayOneShot(audio.clip);
  }

  void OnCollisionExit(Collision other)
  {
    onFlipper = false;
  }

  private void FlipperUpStart()
  {
    moveUp = true;
    if(onFlipper)
    {
      if(leftFlipper)
      {
        float power = Mathf.Clamp((ballTransform.position.x-minPos)/(maxPos-minPos),0,1);
        float horPow = 0;
        if(power>0.8f)
        {
          // The sideways push here is negated, so it is opposite in sign to the push given in
          // OnCollisionEnter.
          horPow = -(power-0.8f)*horForce;
          power = (1-power)*5f;
        }else
        {
          horPow = 0;
        }
        Vector3 forceVect = new Vector3(horPow+ballTransform.rigidbody.velocity.x,0,Mathf.Min(90,Mathf.Max(minForce,power*force+ballTransform.rigidbody.velocity.z)));
        ballTransform.rigidbody.velocity = forceVect;
      }else
      {
        float power = Mathf.Clamp(-(minPos-ballTransform.position.x)/(maxPos-minPos),0,1);
        float horPow = 0;
        if(power>0.8f)
        {
          horPow = -(power-0.8f)*horForce;
          power = (1-power)*5f;
        }else
        {
          horPow = 0;
        }
        Vector3 forceVect = new Vector3(horPow+ballTransform.rigidbody.velocity.x,0,Mathf.Min(90,Mathf.Max(minForce,power*force+ballTransform.rigidbody.velocity.z)));
        ballTransform.rigidbody.velocity = forceVect;
      }
    }
  }
  private void FlipperUpEnd()
  {
    moveUp = false;
  }
}
