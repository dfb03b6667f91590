/*
 * Declares a callback signature taking one Unity WWW object, returning nothing.
 */
using UnityEngine;

namespace veltelix
{
    public delegate void WWWRequested(WWW data);  
}
