/*
 * Checks world scripts by building bare game objects, adding the script under test, and feeding it
 * trigger entries, exits and simulated time through Engine. The tag given to Other decides which
 * objects a script reacts to, so most tests pair a tag the script should ignore with one it should
 * act on. Results are read from transforms, active flags, animation clips and playing states after
 * Engine.Run advances the given number of seconds.
 */
using UnityEngine;

public class WorldTests : Play
{
    [Theory]
    [InlineData(typeof(trafficcarScript), 1, 0)]
    [InlineData(typeof(TrafficMovementHandler), 1, 4)]
    [InlineData(typeof(TraficMoveCarHandler), 0, 3)]
    public void Traffic_halts_while_the_tuktuk_is_in_its_trigger(Type script, int firstStopped, int lastStopped)
    {
        // Each traffic script is paired with a spline mover and a body holding five playing wheel
        // animations.
        GameObject traffic = new GameObject("Traffic");
        traffic.AddComponent(script);
        traffic.AddComponent<SWS.splineMove>();
        GameObject body = new GameObject("Body");
        body.transform.SetParent(traffic.transform);
        Animation[] wheels = Scenes.Blanks(5, "Wheel").Select(wheel => wheel.AddComponent<Animation>()).ToArray();
        foreach (Animation wheel in wheels)
        {
            wheel.transform.SetParent(body.transform);
            wheel.Play();
        }
        Collider tukTuk = Other("TukTuk");
        // The first second lets the vehicle move; z is then recorded as the position it must keep
        // while halted.
        Engine.Run(1);
        float z = traffic.transform.position.z;
        Engine.Enter(traffic, Other("Bus"));
        Engine.Enter(traffic, tukTuk);
        Engine.Run(1);
        Assert.Equal(z, traffic.transform.position.z);
        // Wheels with an index from firstStopped to lastStopped must stop: (1, 0) is an empty
        // range, so trafficcarScript stops none, (1, 4) leaves only wheel 0 turning, and (0, 3)
        // leaves only wheel 4.
        Assert.Equal(Enumerable.Range(0, 5).Select(i => i < firstStopped || i > lastStopped), wheels.Select(wheel => wheel.isPlaying));
        // Only the TukTuk leaves the trigger, after which the vehicle moves forward again and
        // every wheel plays.
        Engine.Exit(traffic, tukTuk);
        Engine.Run(1);
        Assert.True(traffic.transform.position.z > z && wheels.All(wheel => wheel.isPlaying));
    }

    [Fact]
    public void The_tuktuk_switches_traffic_groups()
    {
        TrafficScript traffic = Engine.Add<TrafficScript>();
        TraficActive active = Engine.Add<TraficActive>();
        // Both groups are made inactive first, so the final checks pass only if an entry turned
        // them on.
        traffic.traffic.SetActive(false);
        active.Traffic2.SetActive(false);
        foreach (Collider other in new[] { Other("Bus"), Other("TukTuk") })
        {
            Engine.Enter(traffic.gameObject, other);
            Engine.Enter(active.gameObject, other);
        }
        Assert.True(traffic.traffic.activeSelf && active.Traffic2.activeSelf);
        Assert.False(traffic.trafficOff.activeSelf || active.Traffic1.activeSelf);
    }

    [Fact]
    public void Barrier_rises_on_entry_and_closes_on_exit_but_for_the_dummy_bus()
    {
        BarrierScript gate = Engine.Add<BarrierScript>();
        Animation barrier = gate.barrier.AddComponent<Animation>();
        Engine.Enter(gate.gameObject, Other("dummyBus"));
        // A dummyBus entry raises the barrier, its exit leaves it raised, and only the TukTuk exit
        // sets the closing clip.
        Assert.Equal("BariearUp", barrier.clip);
        Engine.Exit(gate.gameObject, Other("dummyBus"));
        Assert.Equal("BariearUp", barrier.clip);
        Engine.Exit(gate.gameObject, Other("TukTuk"));
        Assert.Equal("BarierClose", barrier.clip);
    }

    [Fact]
    public void Control_buttons_tilt_when_pressed_and_come_back_when_released()
    {
        carcontrolbuttonsanim controls = Engine.Add<carcontrolbuttonsanim>();
        var buttons = new (Action<GameObject> down, Action<GameObject> up, Func<Vector3, float> axis, float angle)[]
        {
            (controls.racedown, controls.raceup, e => e.x, 45), (controls.rightbuttondown, controls.rightbuttonup, e => e.y, 315),
            (controls.handbrakedown, controls.handbrakeup, e => e.z, 345),
        };
        GameObject[] objects = Scenes.Blanks(buttons.Length, "Button");
        GameObject all = new GameObject("All buttons");
        // allbutton turns the whole group to 90 degrees about z, which has eased back to 0 once
        // 1.1 seconds run with the buttons pressed.
        controls.allbutton(all);
        Assert.Equal(90, all.transform.eulerAngles.z, 1);
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].down(objects[i]);
        }
        Assert.True(controls.HandBrakeSound.isPlaying);
        Engine.Run(1.1f);
        Assert.Equal(0, all.transform.eulerAngles.z, 1);
        // Unity reports Euler angles from 0 to 360, so the right button's 315 is a tilt of -45
        // degrees and the handbrake's 345 is -15, while the race button tilts 45 about x.
        Assert.Equal(buttons.Select(b => b.angle), buttons.Select((b, i) => MathF.Round(b.axis(objects[i].transform.eulerAngles))));
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].up(objects[i]);
        }
        Engine.Run(1.1f);
        // After release and another 1.1 seconds, the sum of each button's three angles must round
        // to 0 at one decimal.
        Assert.All(objects, button => Assert.Equal(0, button.transform.eulerAngles.x + button.transform.eulerAngles.y + button.transform.eulerAngles.z, 1));
    }

    [Fact]
    public void A_passenger_sets_the_trigger_and_others_do_not()
    {
        PessengerTrigerScript trigger = Engine.Add<PessengerTrigerScript>();
        Engine.Frame();
        Engine.Enter(trigger.gameObject, Other("TukTuk"));
        Assert.False(trigger.isPessenger);
        // The TukTuk entry leaves the flag unset; only an object tagged Pessenger sets it.
        Engine.Enter(trigger.gameObject, Other("Pessenger"));
        Assert.True(trigger.isPessenger);
    }

    [Fact]
    public void The_drifting_prop_moves_forward_a_unit_a_second()
    {
        DropMoveTo prop = Engine.Add<DropMoveTo>();
        // Turning 90 degrees about y points the forward axis along +x, so two seconds at one unit
        // a second put x at 2, checked to two decimals.
        prop.transform.rotation = Quaternion.Euler(0, 90, 0);
        Engine.Run(2);
        Assert.Equal(2, prop.transform.position.x, 2);
    }
}
