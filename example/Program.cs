// The start: plays the engine's part for one run of the game, from the menu (scene 0) through
// level 1 to level 2, and prints what each step shows.
using System;
using System.Linq;
using UnityEngine;

Scenes.RegisterAll();
Application.LoadLevel(0);
Engine.Frame();
Step("The game opens on the menu");
Engine.Tap("", 2);
Step("Tap Play (the menu's third button)");
Engine.Run(5.5f);
Step("The doors open onto the level select");
Engine.Tap("1");
Step("Tap level 1");
Step("Level 1 starts with its intro");
Engine.Tap("CONTINUE");
Step("Tap CONTINUE");
var ball = Engine.Find<Esfera>();
Input.acceleration = new Vector3(0, 0.5f, 0);
Engine.Run(1);
Input.acceleration = Vector3.zero;
Step("Tilt the device for a second: the ball is at " + ball.transform.position);
Engine.Trigger("OnTriggerEnter", ball.gameObject, Engine.Objects.First(o => o.tag == "BolaDentro"));
Step("The ball rolls into the hole");
Engine.Run(1.1f);
Step("A second later the level is won");
Engine.Tap("nop");
Step("Skip sharing");
Engine.Run(0.7f);
Step("The ad shows: " + AdvertismentHandler.showing);
Engine.Tap("CONTINUE");
Step("Tap CONTINUE");
Step("Scene loaded: " + Engine.Scene + ", intro: " + Engine.Find<GUIJuego>().mensaje);

// Runs one frame, then prints the drawn buttons' texts, the address opened if any, and NIVEL.
static void Step(string what)
{
    Engine.Frame();
    var texts = Engine.Drawn.Where(d => d.Kind == "Button").Select(d => d.Name == "" ? "(blank)" : d.Name);
    Console.WriteLine(what);
    Console.WriteLine("  shows: " + string.Join(" | ", texts));
    Console.WriteLine("  address: " + (Application.openedURL ?? "none") + "; NIVEL: " + PlayerPrefs.GetInt("NIVEL", 1));
}
