/*
 * Drives two coroutine animations for an item's view. One carries the item from one point to
 * another along an arc with damped bounces, then snaps it to the end. The other hops the item
 * along part of the path, clears its exists and visible flags once past the midpoint, and finally
 * puts it back at the start.
 */
using UnityEngine;
using System.Collections;

public class ItemController : BaseController {
    public ItemController(Item view) {
        View = view;
    }

    public Item View { get; private set; }
    public ItemModel Model {
        get {
            return View.Model;
        }
    }

    /// <summary>
    /// Horizontal travel moves at 150 units per second through Utils.Serp of the fraction covered.
    /// Height is simulated separately with gravity, and each ground hit reflects the height and
    /// halves and reverses the speed. The loop ends only after the path is covered and at least two
    /// bounces have occurred.
    /// </summary>
    IEnumerator DoJumpToPosition(Vector2 begin, Vector2 end) {
        Vector2 dir = end - begin;

        float lengthX = dir.magnitude;
        float posX = 0;
        float speedX = 150;

        float posY = 0;
        float speedY = 250;
        float aY = 1200;
        float fY = 0.5f;

        int fallCount = 0;

        dir.Normalize();

        while (posX < lengthX || fallCount < 2) {
            posX += Time.deltaTime * speedX;

            posY += speedY * Time.deltaTime * fY;

            if (posY < 0) {
                posY = -posY;
                speedY = -speedY * fY;

                fallCount++;
            }

            speedY -= aY * Time.deltaTime;
            
            float x = lengthX;

            if (posX < lengthX) {
                x = Utils.Serp(posX / lengthX) * lengthX;
            }
            View.transform.localPosition = new Vector3(begin.x + dir.x * x, begin.y + dir.y * x + posY, View.transform.localPosition.z);

            yield return null;
        }

        View.transform.localPosition = new Vector3(end.x, end.y, View.transform.localPosition.z);
    }

    public void JumpToPosition(Vector2 begin, Vector2 end) {
        StartCoroutine(DoJumpToPosition(begin, end));
    }

    /// <summary>
    /// The loop runs until posX reaches twice 0.75 of the distance, clearing the model's flags once
    /// the first half is passed, then snaps back to begin.
    /// </summary>
    IEnumerator DoJumpAnimation(Vector2 begin, Vector2 end) {
        Vector2 dir = end - begin;

        float lengthX = dir.magnitude * 0.75f;
        float posX = 0;
        float speedX = 150;

        dir.Normalize();

        while (posX < lengthX * 2f) {
            if (posX >= lengthX) {
                Model.IsExists = false;
                Model.IsVisible = false;
            }

            posX += Time.deltaTime * speedX;

            float x = Utils.Serp(posX / lengthX) * lengthX;
            float y = Mathf.Abs(Utils.Serp(posX / (lengthX * 0.5f)) * (lengthX * 0.25f));
            View.transform.localPosition = new Vector3(begin.x + dir.x * x, begin.y + dir.y * x + y, View.transform.localPosition.z);

            yield return null;
        }

        View.transform.localPosition = new Vector3(begin.x, begin.y, View.transform.localPosition.z);
    }

    public void JumpAnimation(Vector2 begin, Vector2 end) {
        StartCoroutine(DoJumpAnimation(begin, end));
    }
}
