/* Stand-in for the ReShade add-on ReShadeGameOnly.addon64, which turns ReShade's effects on and off: it exports
   SetEffectsEnabled and prints each call. */
#include <stdio.h>

void SetEffectsEnabled(int enabled)
{
    printf("ReShadeGameOnly.addon64: SetEffectsEnabled(%d)\n", enabled);
    fflush(stdout);
}
