/*
 * Declares a callback type that takes one string and returns nothing.
 */
using System.Security.Cryptography;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using UnityEngine;

using LitJson;

using JsonFx.Json;



public delegate void LogDelegate(string str);
