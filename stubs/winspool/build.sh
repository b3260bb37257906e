#!/bin/sh
# Builds the stand-in for winspool.drv (obj/libwinspool.drv.so, and the same file as
# obj/libwinspool.Drv.so for the imports spelled "winspool.Drv") once: the projects of the solution
# call this in parallel, the first one compiles and the others find it up to date.
cd "$(dirname "$0")" && mkdir -p obj && exec flock obj/.lock sh -c '
    out=obj/libwinspool.drv.so
    [ -e $out ] && [ -e obj/libwinspool.Drv.so ] && [ -z "$(find . -maxdepth 1 -name "*.[ch]" -newer $out)" ] && exit 0
    gcc -O2 -Wall -fPIC -shared -fvisibility=hidden -o $out *.c -ldl -lpthread && cp -f $out obj/libwinspool.Drv.so'
