/*
 * Runs spec scripts through the example's level loop (Player.Play) and checks what they did and
 * what they logged to standard error, which is where the stub Debug.LogError writes. Suite lets
 * each test hand in its own run() body through a static field, because Player.Play builds the
 * script itself with new T(). CountedSpecs counts how many times the real specs script is started.
 * Later tests build Matcher and Selector directly, without the loop, so they must set up the
 * static scene themselves. Test order must not matter, so every test resets the static state it
 * reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// gunpowder keeps its tests in static fields and the scene is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A game's spec script whose run() is set by each test.
public class Suite : gunpowder {
    /// <summary>
    /// Static because Player.Play creates the Suite instance itself, so a test cannot reach it; set
    /// this before every play.
    /// </summary>
    public static Action<gunpowder> body;
    public override void run() {
        body(this);
    }
}

public class CountedSpecs : specs {
    public static int starts;
    /// <summary>
    /// Player.Play calls Start once per level load, so this count equals the number of loads.
    /// </summary>
    public override void Start() {
        starts++;
        base.Start();
    }
}

public class GunpowderTests {
    // Plays a suite from an empty list of tests, through the example's level loop; returns what it logged.
    static string Play<T>() where T : gunpowder, new() {
        // testsToRun and testsFinished are static on gunpowder and outlive a test; clearing them
        // makes the first load collect this suite's tests afresh, as the runner test below shows.
        gunpowder.testsToRun = new UnityScript.Lang.Array();
        gunpowder.testsFinished = false;
        var errors = new StringWriter();
        var standardError = Console.Error;
        // Swapping Console.Error captures what the script logs; finally restores it even when the
        // play throws, so later tests still write to the real stream.
        Console.SetError(errors);
        try {
            Player.Play<T>();
        }
        finally {
            Console.SetError(standardError);
        }
        return errors.ToString();
    }

    static string Play(Action<gunpowder> body) {
        Suite.body = body;
        return Play<Suite>();
    }

    static string Line(string message) {
        return message + Environment.NewLine;
    }

    /// <summary>
    /// _failed is held as an object, so it is unboxed here; this throws if it is not a bool.
    /// </summary>
    static bool Failed(Matcher matcher) {
        return (bool)matcher._failed;
    }

    [Fact]
    public void SelectsAGameObjectByNameOrByTheTextOfAnotherSelector() {
        object box = null, seven = null, found = null;
        Play(g => g.it("selects", new Action(() => {
            box = g._("box").getGameObject();
            // Made inside the body because each level load clears the scene, so an object made
            // before Play would be gone by the time this runs.
            seven = new GameObject("7");
            found = g._(7).getGameObject();
        })));
        Assert.Equal("box", ((GameObject)box).name);
        Assert.Same(seven, found);
    }

    [Fact]
    public void MovesAGameObject() {
        var position = new Vector3();
        Play(g => g.it("moves", new Action(() => {
            g._("ball").moveTo(2, 3.5f, -1);
            position = GameObject.Find("ball").transform.position;
        })));
        // Vector3 is a struct, so Equal compares x, y and z field by field; 3.5f is stored
        // exactly, so no tolerance is needed.
        Assert.Equal(new Vector3(2, 3.5f, -1), position);
    }

    [Fact]
    public void ChecksAValue() {
        var errors = Play(g => g.it("checks", new Action(() => {
            g.expect(0f).toEqual(0);
            g.expect(1).not().toEqual(2);
            g.expect(true).toBeTruthy();
            g.expect(false).toBeFalsy();
            // The four expectations above pass, float 0 against int 0 included, so this is the
            // only line logged.
            g.expect(1).toEqual(2);
        })));
        Assert.Equal(Line("Expected 1 to equal 2"), errors);
    }

    [Fact]
    public void ChecksAPosition() {
        var errors = Play(g => g.it("checks", new Action(() => {
            g.expect(g._("box")).toHavePosition(1, 0, 0);
            g.expect(g._("ball")).not().toHavePosition(0, 1, 4);
        })));
        // The actual position in the message is formatted by Vector3.ToString, which gives "(0, 1,
        // 4)".
        Assert.Equal(Line("Expected ball not to have position (0, 1, 4) but got (0, 1, 4)"), errors);
    }

    [Fact]
    public void ChecksVisibility() {
        var errors = Play(g => g.it("checks", new Action(() => {
            // This change only lives in this run, because the next level load rebuilds the ball
            // with its renderer enabled.
            GameObject.Find("ball").renderer.enabled = false;
            g.expect(g._("box")).toBeVisible();
            g.expect(g._("ball")).toBeHidden();
            g.expect(g._("ball")).not().toBeHidden();
        })));
        Assert.Equal(Line("Expected ball not to be hidden"), errors);
    }

    [Fact]
    public void ExpectLogsAFailureAndMatchOnlyRecordsIt() {
        Matcher matched = null;
        var errors = Play(g => g.it("fails", new Action(() => {
            // The failed match is kept and checked afterwards; the test expects only the expect
            // call to write a line.
            matched = g.match(1).toEqual(2);
            g.expect(1).toBeTruthy();
        })));
        Assert.True(Failed(matched));
        Assert.Equal(Line("Expected 1 to be truthy"), errors);
    }

    [Fact]
    public void ChecksAMatcher() {
        var errors = Play(g => g.it("checks", new Action(() => {
            g.expect(g.match(1).toEqual(1)).toPass();
            g.expect(g.match(1).toEqual(2)).toFail();
            g.expect(g.match(1).toEqual(2)).toPass();
            g.expect(g.match(1).toEqual(1)).toFail();
        })));
        Assert.Equal(Line("Expected to pass but failed") + Line("Expected to fail but passed"), errors);
    }

    [Fact]
    public void DescribeAndContextRunAtOnceAndItRegistersItsBody() {
        var events = new List<string>();
        Play(g => g.describe("a", new Action(() => {
            events.Add("describe");
            g.context("b", new Action(() => {
                events.Add("context");
                // The expected list shows the "it" body running after the describe and context
                // bodies have returned, on a later load, and that the call returns 1 for the first
                // test registered.
                events.Add("registered " + g.it("c", new Action(() => events.Add("it"))));
            }));
        })));
        Assert.Equal(new[] { "describe", "context", "registered 1", "it" }, events);
    }

    [Fact]
    public void RunsEachTestOnAFreshSceneTheLastRegisteredFirst() {
        var events = new List<string>();
        Play(g => {
            // Expected to see the built position (0, 1, 4), even though the other test moves the
            // ball to (5, 5, 5), because each test runs after the scene is rebuilt.
            g.it("first", new Action(() => events.Add("first finds the ball at " + GameObject.Find("ball").transform.position)));
            g.it("second", new Action(() => {
                g._("ball").moveTo(5, 5, 5);
                events.Add("second");
            }));
        });
        Assert.Equal(new[] { "second", "first finds the ball at (0, 1, 4)" }, events);
        // Set once the last queued test has run.
        Assert.True(gunpowder.testsFinished);
    }

    [Fact]
    public void SpecsRunsAllItsTestsAndLogsNoError() {
        // Static counter, so it is zeroed before counting.
        CountedSpecs.starts = 0;
        Assert.Equal("", Play<CountedSpecs>());
        // One load collects the 16 tests, one runs each, and the last finds the suite finished.
        Assert.Equal(18, CountedSpecs.starts);
    }

    [Fact]
    public void ValueMatchersPassAndFailWithAndWithoutNot() {
        Assert.False(Failed(new Matcher(true, false).toBeTruthy()));
        Assert.True(Failed(new Matcher(1, false).toBeTruthy()));
        Assert.False(Failed(new Matcher(false, false).not().toBeTruthy()));
        Assert.True(Failed(new Matcher(true, false).not().toBeTruthy()));
        Assert.False(Failed(new Matcher(false, false).toBeFalsy()));
        Assert.True(Failed(new Matcher(0, false).toBeFalsy()));
        Assert.False(Failed(new Matcher(true, false).not().toBeFalsy()));
        Assert.True(Failed(new Matcher(false, false).not().toBeFalsy()));
        Assert.False(Failed(new Matcher("a", false).toEqual("a")));
        Assert.True(Failed(new Matcher(1.5, false).toEqual(1)));
        Assert.False(Failed(new Matcher(0, false).not().toEqual(null)));
        // A long 2 and a float 2 are expected to be equal, so not() fails; 1.5 against 1 shows
        // that no rounding takes place.
        Assert.True(Failed(new Matcher(2L, false).not().toEqual(2f)));
    }

    [Fact]
    public void SceneMatchersPassAndFailWithAndWithoutNot() {
        // These tests bypass Player.Play, so they clear the static scene and build the box
        // themselves.
        GameObject.scene.Clear();
        new GameObject("box").transform.position = new Vector3(1, 2, 3);
        Func<Matcher> box = () => new Matcher(new Selector("box"), false);
        Assert.False(Failed(box().toHavePosition(1, 2, 3)));
        Assert.True(Failed(box().toHavePosition(1, 2, 3.5)));
        Assert.False(Failed(box().not().toHavePosition(3, 2, 1)));
        // Float 1 against the stored position 1 counts as the same position, so not() fails.
        Assert.True(Failed(box().not().toHavePosition(1f, 2, 3)));
        Assert.False(Failed(box().toBeVisible()));
        Assert.True(Failed(box().not().toBeVisible()));
        Assert.True(Failed(box().toBeHidden()));
        Assert.False(Failed(box().not().toBeHidden()));
        GameObject.Find("box").renderer.enabled = false;
        Assert.True(Failed(box().toBeVisible()));
        Assert.False(Failed(box().not().toBeVisible()));
        Assert.False(Failed(box().toBeHidden()));
        Assert.True(Failed(box().not().toBeHidden()));
    }

    [Fact]
    public void MatcherTakesASelectorAnotherMatcherOrAPlainValue() {
        GameObject.scene.Clear();
        var box = new GameObject("box");
        Assert.Same(box, new Matcher(new Selector("box"), false)._actual);
        // Wrapping a failed matcher gives a failed matcher whose _actual is null; wrapping a
        // passed one gives a matcher that has not failed.
        var ofFailed = new Matcher(new Matcher(1, false).toEqual(2), false);
        Assert.True(Failed(ofFailed));
        Assert.Null(ofFailed._actual);
        Assert.False(Failed(new Matcher(new Matcher(1, false).toEqual(1), false)));
        Assert.Equal(5, new Matcher(5, false)._actual);
    }

    [Fact]
    public void RunnerCollectsOnTheFirstLoadRunsOneTestALoadAndStopsAfterTheLast() {
        var ran = new List<string>();
        gunpowder.testsToRun = new UnityScript.Lang.Array();
        gunpowder.testsFinished = false;
        Suite.body = g => {
            g.it("first", new Action(() => ran.Add("first")));
            g.it("second", new Action(() => ran.Add("second")));
        };
        // Each call stands for one pass of Player's loop without rebuilding the scene; levelToLoad
        // is cleared first so the check shows whether this pass asked for another load.
        Action<string[], bool, string> load = (expectedRan, expectedFinished, expectedLevel) => {
            Application.levelToLoad = null;
            new Suite().Start();
            Assert.Equal(expectedRan, ran);
            Assert.Equal(expectedFinished, gunpowder.testsFinished);
            Assert.Equal(expectedLevel, Application.levelToLoad);
        };
        // The first load only collects: nothing runs, two tests are queued, and "test" is
        // requested again.
        load(new string[0], false, "test");
        Assert.Equal(2, gunpowder.testsToRun.length);
        // The test registered last runs first, alone, on this load.
        load(new[] { "second" }, false, "test");
        // After the last test the suite is marked finished but still asks for one more load.
        load(new[] { "second", "first" }, true, "test");
        // A load of a finished suite asks for no level, which ends Player's while loop.
        load(new[] { "second", "first" }, true, null);
    }
}
