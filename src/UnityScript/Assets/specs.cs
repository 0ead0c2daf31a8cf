/*
 * Defines behaviour specs for the gunpowder test library, using its describe, it and context calls
 * to nest named groups of spec bodies written as anonymous delegates inside run. The specs cover
 * the name selector, the moveTo action, each matcher in both its plain and not() forms, and
 * whether scene objects are restored between specs. Every spec works on two scene objects, "box"
 * and "ball", so those names must resolve in the loaded scene. The gameObjectOf helper reads those
 * objects directly so that assertions check the real transforms and renderers, not just what the
 * selector reports.
 */
using UnityEngine;
using System;

[Serializable]
public class specs : gunpowder
{
    public specs()
    {
    }
    /// <summary>
    /// Unwraps the selector result for a name into the underlying GameObject. The explicit cast
    /// throws InvalidCastException if getGameObject returns some other type, while a null return
    /// passes through and surfaces later as a null reference on transform or renderer.
    /// </summary>
    private GameObject gameObjectOf(string name)
    {
        return (GameObject) _(name).getGameObject();
    }
    public override void run()
    {
        describe(
            "gunpowder",
            new Action(delegate
                {
                describe(
                    "selector",
                    new Action(delegate
                        {
                        it(
                            "can find the game object",
                            new Action(delegate
                                {
                                // Checks that selecting by name yields the same object Unity's own
                                // GameObject.Find returns for that name. This ties the selector's
                                // lookup to Unity's name lookup.
                                expect(_("box")).toEqual(GameObject.Find("box"));
                            }));
                        describe(
                            "actions",
                            new Action(delegate
                                {
                                describe(
                                    "moveTo",
                                    new Action(delegate
                                        {
                                        it(
                                            "moves the object to the correct location",
                                            new Action(delegate
                                                {
                                                // Moves through the gunpowder action, then reads the
                                                // position back through the raw GameObject. Each
                                                // axis is checked separately, so a swapped axis such
                                                // as (0, 2, 3) fails on y rather than passing.
                                                _("ball").moveTo(0, 3, 2);
                                                expect(
                                                    gameObjectOf("ball").transform.position.x
                                                ).toEqual(0);
                                                expect(
                                                    gameObjectOf("ball").transform.position.y
                                                ).toEqual(3);
                                                expect(
                                                    gameObjectOf("ball").transform.position.z
                                                ).toEqual(2);
                                            }));
                                    }));
                            }));
                    }));
                // These specs test the matchers themselves. match builds a matcher result, and
                // expect(...).toPass() or toFail() asserts whether that result succeeded, so a
                // matcher that wrongly always passes is caught by its toFail line.
                describe(
                    "matchers",
                    new Action(delegate
                        {
                        describe(
                            "toBeTruthy",
                            new Action(delegate
                                {
                                it(
                                    "is true",
                                    new Action(delegate
                                        {
                                        // Each spec pairs a passing and a failing input. Together
                                        // the two lines show that the matcher depends on its
                                        // value, not just that it returns something.
                                        expect(match(true).toBeTruthy()).toPass();
                                        expect(match(false).toBeTruthy()).toFail();
                                    }));
                                it(
                                    "is not true",
                                    new Action(delegate
                                        {
                                        // not() inverts the matcher that follows it. So false with
                                        // not().toBeTruthy must pass and true must fail, the
                                        // reverse of the previous spec.
                                        expect(match(false).not().toBeTruthy()).toPass();
                                        expect(match(true).not().toBeTruthy()).toFail();
                                    }));
                            }));
                        describe(
                            "toBeFalsy",
                            new Action(delegate
                                {
                                it(
                                    "is false",
                                    new Action(delegate
                                        {
                                        expect(match(false).toBeFalsy()).toPass();
                                        expect(match(true).toBeFalsy()).toFail();
                                    }));
                                it(
                                    "is not false",
                                    new Action(delegate
                                        {
                                        expect(match(true).not().toBeFalsy()).toPass();
                                        expect(match(false).not().toBeFalsy()).toFail();
                                    }));
                            }));
                        describe(
                            "toEqual",
                            new Action(delegate
                                {
                                it(
                                    "equals",
                                    new Action(delegate
                                        {
                                        // Worked example: match(1).toEqual(3) compares 1 with 3,
                                        // finds them different and must fail. Under not() that
                                        // same kind of mismatch, 3 against 1, must pass, as the
                                        // next spec checks.
                                        expect(match(1).toEqual(1)).toPass();
                                        expect(match(1).toEqual(3)).toFail();
                                    }));
                                it(
                                    "does not equal",
                                    new Action(delegate
                                        {
                                        expect(
                                            match(3).not().toEqual(1)
                                        ).toPass();
                                        expect(match(1).not().toEqual(1)).toFail();
                                    }));
                            }));
                        describe(
                            "toHavePosition",
                            new Action(delegate
                                {
                                it(
                                    "has the correct position",
                                    new Action(delegate
                                        {
                                        // Sets the box's position directly before matching, so
                                        // this spec does not depend on wherever earlier specs or
                                        // the scene left the box.
                                        gameObjectOf("box").transform.position = new Vector3(1, 2, 3);
                                        expect(match(_("box")).toHavePosition(1, 2, 3)).toPass();
                                        // Uses the same coordinates in reverse order. This
                                        // confirms the matcher compares each axis to its own
                                        // coordinate, not just the set of values.
                                        expect(match(_("box")).toHavePosition(3, 2, 1)).toFail();
                                    }));
                                it(
                                    "does not have the correct position",
                                    new Action(delegate
                                        {
                                        gameObjectOf("box").transform.position = new Vector3(1, 2, 3);
                                        expect(match(_("box")).not().toHavePosition(3, 2, 1)).toPass();
                                        expect(match(_("box")).not().toHavePosition(1, 2, 3)).toFail();
                                    }));
                            }));
                        describe(
                            "toBeVisible",
                            new Action(delegate
                                {
                                it(
                                    "is visible",
                                    new Action(delegate
                                        {
                                        // The renderer's enabled flag is set before every
                                        // assertion, so each expectation states its own
                                        // precondition. Each spec ends with the flag changed from
                                        // how it started.
                                        gameObjectOf("ball").renderer.enabled = true;
                                        expect(match(_("ball")).toBeVisible()).toPass();
                                        // Turning off the renderer must make toBeVisible fail.
                                        // This shows the matcher reads renderer.enabled rather
                                        // than, for example, whether the object exists.
                                        gameObjectOf("ball").renderer.enabled = false;
                                        expect(match(_("ball")).toBeVisible()).toFail();
                                    }));
                                it(
                                    "is not visible",
                                    new Action(delegate
                                        {
                                        gameObjectOf("ball").renderer.enabled = false;
                                        expect(match(_("ball")).not().toBeVisible()).toPass();
                                        gameObjectOf("ball").renderer.enabled = true;
                                        expect(match(_("ball")).not().toBeVisible()).toFail();
                                    }));
                            }));
                        describe(
                            "toBeHidden",
                            new Action(delegate
                                {
                                it(
                                    "is hidden",
                                    new Action(delegate
                                        {
                                        // toBeHidden is checked against the same renderer flag as
                                        // toBeVisible, but from the opposite side. Here disabled
                                        // must pass and enabled must fail.
                                        gameObjectOf("box").renderer.enabled = false;
                                        expect(match(_("box")).toBeHidden()).toPass();
                                        gameObjectOf("box").renderer.enabled = true;
                                        expect(match(_("box")).toBeHidden()).toFail();
                                    }));
                                it(
                                    "is not hidden",
                                    new Action(delegate
                                        {
                                        gameObjectOf("box").renderer.enabled = true;
                                        expect(match(_("box")).not().toBeHidden()).toPass();
                                        gameObjectOf("box").renderer.enabled = false;
                                        expect(match(_("box")).not().toBeHidden()).toFail();
                                    }));
                            }));
                    }));
                // Checks that changes made in one spec do not persist into the next. The two it
                // blocks in this context only make sense in the order written: one spec moves the
                // objects, the following one expects the original positions.
                describe(
                    "resetting the scene",
                    new Action(delegate
                        {
                        context(
                            "a test finishes",
                            new Action(delegate
                                {
                                // The starting positions are read when the context delegate runs.
                                // That is before the two it delegates below are even created, so
                                // the values are captured before moveTo is called and serve as the
                                // baseline the reset should restore.
                                Vector3 boxPosition = gameObjectOf("box").transform.position;
                                Vector3 ballPosition = gameObjectOf("ball").transform.position;
                                it(
                                    "moves the objects",
                                    new Action(delegate
                                        {
                                        // Moves both objects away from their starting spots and
                                        // makes no assertion. Its only role is to create a change
                                        // that the next spec expects to have been undone.
                                        _("box").moveTo(5, 5, 5);
                                        _("ball").moveTo(3, 3, 3);
                                    }));
                                it(
                                    "resets the objects",
                                    new Action(delegate
                                        {
                                        // Here toHavePosition is called on expect directly, not
                                        // through match and toPass. That means it acts as a real
                                        // assertion on the object's current position against the
                                        // captured baseline.
                                        expect(_("box")).toHavePosition(
                                            boxPosition.x,
                                            boxPosition.y,
                                            boxPosition.z
                                        );
                                        expect(_("ball")).toHavePosition(
                                            ballPosition.x,
                                            ballPosition.y,
                                            ballPosition.z
                                        );
                                    }));
                            }));
                    }));
            }));
    }
    /// <summary>
    /// Empty override of the base class's Main. All spec definitions are registered in run.
    /// </summary>
    public override void Main()
    {
    }
}
