/*
 * An empty component that derives from the singleton base for its own type.
 */
using UnityEngine;

public class GamePlayController : SingeltonBase<GamePlayController>
{
   
   
}
