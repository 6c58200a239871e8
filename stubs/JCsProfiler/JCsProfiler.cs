// Stand-in for the outside JCsProfiler component: empty, since JCsProfilerAdapter only finds it by name.
using UnityEngine;

public class JCsProfiler : MonoBehaviour
{
}
