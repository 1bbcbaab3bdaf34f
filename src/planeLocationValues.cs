/*
 * Numbers nine grid positions row by row, topLeft 0 through bottomRight 8, and custom 9.
 */
using Boo.Lang;
using System;
using UnityEngine;
using UnityScript.Lang;

    [Serializable()]
    public enum planeLocationValues
    {
        topLeft = 0,
        topCenter,
        topRight,
        middleLeft,
        middleCenter,
        middleRight,
        bottomLeft,
        bottomCenter,
        bottomRight,
        custom
    }
