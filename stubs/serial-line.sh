#!/usr/bin/env bash
# STAND-IN: the serial line (an RS485 adapter) to an ASTRO unit. socat makes a pseudo terminal,
# links it as /dev/ttyUSB<N> so that the program lists it as a COM port, and carries its bytes to
# the ASTRO stand-in (AstroStandIn) on 127.0.0.1:<PORT>. Mono's SerialPort sets DTR and RTS on
# open, which a pseudo terminal refuses; the program therefore runs with LD_PRELOAD pointing at
# stubs/ptyshim.so, which this script builds.
#   stubs/serial-line.sh build        build stubs/ptyshim.so only
#   stubs/serial-line.sh N PORT       build it if needed, then /dev/ttyUSB<N> <-> 127.0.0.1:PORT
set -e
here=$(cd "$(dirname "$0")" && pwd)
if [ ! "$here/ptyshim.so" -nt "$here/ptyshim.c" ]; then
    gcc -shared -fPIC -O2 -o "$here/ptyshim.so" "$here/ptyshim.c" -ldl
fi
[ "$1" = build ] && exit 0
exec socat pty,link=/dev/ttyUSB$1,raw,echo=0 tcp:127.0.0.1:$2
