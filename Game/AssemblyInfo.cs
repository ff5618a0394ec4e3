[assembly: UnityEngine.UnityAPICompatibilityVersionAttribute("5.1.3p2")]
