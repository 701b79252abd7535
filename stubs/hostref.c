/* Stand-in for the CAD host's reference counting, which the plug-in imports natively
   (Module1.AddReference and Module1.ReleaseReference). An object keeps its count in its
   first eight bytes. When the count falls to zero the host destroys the object: the
   stand-in marks it with -1 and counts it no more. */

void AddReference(long long *object)
{
    if (*object >= 0)
        ++*object;
}

void ReleaseReference(long long *object)
{
    if (*object > 0 && --*object == 0)
        *object = -1;
}
