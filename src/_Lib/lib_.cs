using UnityEngine;

using JsonFx.Json;
using DG.Tweening;
