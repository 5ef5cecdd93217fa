// Plays the engine's part: builds the scene, drives the frame loop and runs every job.
using System;
using UnityEngine;

var scene = new Scene();
var title = scene.title;
Engine.Run(3);
Console.WriteLine($"Title in: play button at {title.playBtn.anchoredPosition3D}");

title.Play();
Engine.Run(4);
Console.WriteLine($"Play: title at {title.titleText.anchoredPosition3D}, round panel at {title.roundPanel.anchoredPosition3D}, GameInProgress {PlayerPrefs.GetInt("GameInProgress")}");

Engine.Run(1.3f);
scene.control.jump = true;
Engine.Run(0.5f);
Console.WriteLine($"Jump: kept height {scene.control.jumpMultiplier:F2}, distance {scene.control.distanceMultiplier:F2}");

// The diver is marked ready first, because a rock hit on an unready diver leaves hitRocks false.
scene.diver.GetComponent<DiverScript>().readyForTrick = true;
scene.rock.gameObject.SendMessage("OnCollisionEnter", new Collision { transform = scene.Part("Back").transform });
Console.WriteLine($"Rock: hitRocks {scene.game.hitRocks}, diver has Rigidbody {scene.diver.GetComponent<Rigidbody>() != null}");

// FrontHead enters first, so it becomes firstHitPoint and makes the only splash. Stomache then
// only sets its own flag.
scene.water.gameObject.SendMessage("OnTriggerEnter", scene.Part("FrontHead"));
scene.water.gameObject.SendMessage("OnTriggerEnter", scene.Part("Stomache"));
Console.WriteLine($"Water: splash at {GameObject.Find("Splash(Clone)").transform.position}, firstHitPoint {scene.game.firstHitPoint}, stomache {scene.water.stomache}");
Engine.Run(1.5f);

// Share is pressed twice within one frame, yet only one activity starts.
scene.social.ShareButton();
scene.social.ShareButton();
Engine.Frame(1 / 60f);
scene.social.Sharetweet();
scene.social.RateButton();

// GameInProgress is now 1, so this second scene brings in the round panel instead of the title.
title = new Scene().title;
Engine.Run(4);
Console.WriteLine($"Next load: round panel at {title.roundPanel.anchoredPosition3D}");
