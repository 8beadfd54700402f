using UnityEngine;

using JsonFx.Json;
