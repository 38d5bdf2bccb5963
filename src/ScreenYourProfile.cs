/*
 * Reuses the profile screen's loading and readiness behaviour, adding no members of its own.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang;

[Serializable]
public class ScreenYourProfile : ScreenMyProfile {
}
