/*
 * Static text tables for the HUD: mission objectives, a few lines shared by all levels, and
 * numbered per-level instruction arrays. The class holds no logic. Only the position of an entry
 * within its array distinguishes one string from another, so inserting or reordering entries
 * changes which text belongs to which index.
 */
using UnityEngine;

public class InstructionTextContainer
{
    /// <summary>
    /// One objective per mission, in order. The first four entries describe the walking, fighting,
    /// driving and weapon tutorials, and the later entries describe the story missions. Many
    /// entries use \n to split into several lines, so whatever displays them must accept multi-line
    /// text. Spaces next to \n, as in the three-packages entry, are part of the string and are kept
    /// exactly as written.
    /// </summary>
    public static string[] objectives = { "Learn walking, reach to the pointed destinaion using joystick" , 
                                    "Learn to fight, fight with an opponent and kill him" ,
                                    "Learn to drive, drive the car to the final spot" ,
                                    "Learn to use weapons, kill some people to earn repute" , 
                                    "Reach your Apartment Building\nFollow the arrow to reach there" , 
                                    "Kill pedestrians and collect 500 cash" , 
                                    "Find a Car\nGet all the checkpoints and complete the stunt path" ,
                                    "Steal a Mini-Blue vehicle shown in picture\nFollow the arrow to reach at the Delievery Point" ,
                                    "Steal a package, Fight the enemies\nFollow arrow to reach the Package" , 
                                    "Find a car\nGet all the checkpoints before time runs out" , 
                                    "Defend your position, Kill enemies coming towards you" , 
                                    "Plant explosives in the car\nDon't die from the explosion" , 
                                    "Enemy cars are following you\nReach to the safe point" ,
                                    "Steal the enemy car\nDeliever it to the point" , 
                                    "Find 3 packages in time \n Deliver them to the destination "  ,
                                     "Complete the stunts path" , 
                                     "Follow the arrow to go to the bus\nplant a bomb in a bus\nDont die from the explosion " , 
                                     "Find a car\nFollow the checkpoint\nReach the final point before your opponents " , 
                                     "Complete following tasks: \n -Kill pedistrians and get 600 cash.\n -Destroy any two vehicles " ,
                                    "Rob 3 cars shown in picture\n Deliever them to the destination " ,
                                    "Find a car\nGet all the checkpoints in time" , 
                                    "Get all the pakages by following arrow\nReach the destination point in time" ,
                                    "Bomb the car and your Appartment building by following arrow" ,
                                    "Get the Packages and checkpoints by following arrow\nExplode the final vehicle" 

                                };

    /// <summary>
    /// Three lines that are not tied to a single level: a prompt to find a car, a prompt to follow
    /// the arrow, and the out-of-time message.
    /// </summary>
    public static string[] globalLines = {  "Find a car" ,
                                            "Follow the arrow to reach destination",
                                            "Out of time"
                                        };

    /// <summary>
    /// Walking tutorial steps, indices 0 to 4: the welcome, camera swiping, the prompt to move,
    /// joystick movement to the marker, and the closing praise.
    /// </summary>
    public static string[] instructions_1 = {   "Welcome To The New Superhero City Fighter Home Coming" ,
                                                 "Swipe On Screen To Adjust Camera" ,
				                                 "Well Done.!! Now Try To Move The Player" ,
				                                 "Drag Joystick To Move Player And Reach To The Marker" ,
                                                 "Superb. Basic Movement Skill Done"
                                            };

    /// <summary>
    /// Fighting tutorial steps: lock a target with the crosshair, hit repeatedly with the action
    /// button, pick up the dropped money, then praise.
    /// </summary>
    public static string[] instructions_2 = {   "Learn To Fight" ,
                                                "Tap / Move Crosshair On A Person To Lock Target" ,
                                                "Now Get Close And Press Action Button Contineously To Hit" ,
				                                "Something Is Droped.. Pickup The Money" ,
				                                "Great You Got Fighting Skills"
                                            };

    /// <summary>
    /// Driving tutorial steps, six entries: reach a car door, enter with the Enter button, follow
    /// the arrow, leave with the Exit button, then praise.
    /// </summary>
    public static string[] instructions_3 = {   "Learn How To Drive" ,
                                                "Reach At Car's Door, You Can Enter Any Car" ,
				                                "Get In Car By Pressing Enter Button",
                                                "Follow The Arrow To Reach Destination" , 
                                                "Get Out of Car By Pressing Exit Button" ,
				                                "Superb. You Can Drive Pretty Well"
                                            };

    /// <summary>
    /// Weapons tutorial steps: switch weapons, lock a target, kill people to earn repute, then
    /// praise.
    /// </summary>
    public static string[] instructions_4 = {   "Have Some Experience With Weapons" ,
                                                "Press To Switch Weapons" ,
				                                "Tap / Move Crosshair On A Person To Lock Target" ,
                                                "Kill Some People To Earn Repute" ,
                                                "Great! You Are Gaining Repute In Circle"
                                           };

    public static string[] instructions_5 = {  ""};

    public static string[] instructions_6 = { "" };

    public static string[] instructions_7 = {
                                                "" ,
                                                "" 
                                            };

    /// <summary>
    /// Index 1 holds the message saying that the vehicle is not the right one.
    /// </summary>
    public static string[] instructions_8 = {    "" ,
                                                "This is not the right vehicle",
                                                ""
                                            };

    public static string[] instructions_9 = {"" };

    /// <summary>
    /// No array named instructions_10 is declared; the numbering jumps from 9 to 11.
    /// </summary>
    public static string[] instructions_11 = {"" };

    public static string[] instructions_12 = {
                                                "" ,
                                                "" 
                                            };

    public static string[] instructions_13 = { "" };

    public static string[] instructions_14 = { "" };

    public static string[] instructions_15 = { "" };

    public static string[] instructions_16 = {"" , ""};

    public static string[] instructions_17 = { "" };
    public static string[] instructions_18 = {   "" };
    public static string[] instructions_19 = { "" };

    /// <summary>
    /// This is the only array here with three entries; each of the others holds one or two.
    /// </summary>
    public static string[] instructions_20 = { "" , "" , "" };

}
