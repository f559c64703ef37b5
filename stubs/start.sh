#!/bin/bash
# Starts SerialCom against the video wall stand-ins, as root. Inside a private network namespace
# (lo up, default route on lo, so the discovery broadcast stays on this machine) it starts two
# device stand-ins (127.0.0.1 and 127.0.0.2), makes the serial line (socat: /dev/ttyUSB0, its other
# end handed to the first stand-in), writes connect_ip with 127.0.0.1 in the working directory and
# runs SerialCom.exe on $DISPLAY (on a new Xvfb where there is none).
set -e
root="$(cd "$(dirname "$0")/.." && pwd)"
if [ -z "$VIDEOWALL_NAMESPACE" ]; then
    dotnet build -v q "$root/stubs/VideoWallDevice/VideoWallDevice.csproj" >/dev/null
    dotnet build -v q "$root/SerialCom.csproj" >/dev/null
    VIDEOWALL_NAMESPACE=1 exec unshare -n "$0" "$@"
fi
ip link set lo up
ip route add default dev lo
line="$(mktemp -u /tmp/videowall-line.XXXXXX)"
socat pty,link=/dev/ttyUSB0,raw,echo=0 pty,link="$line",raw,echo=0 &
trap 'kill $(jobs -p) 2>/dev/null' EXIT
while [ ! -e "$line" ]; do sleep 0.1; done
mono "$root/bin/VideoWallDevice.exe" --ip 127.0.0.1 --name VideoWall-1 --mac 00-11-22-33-44-01 --serial "$line" &
mono "$root/bin/VideoWallDevice.exe" --ip 127.0.0.2 --name VideoWall-2 --mac 00-11-22-33-44-02 &
echo 127.0.0.1 > connect_ip
run="mono $root/bin/SerialCom.exe"
[ -n "$DISPLAY" ] || run="xvfb-run -a -s '-screen 0 1280x1024x24' $run"
export LD_PRELOAD="$root/bin/libptyserial.so"
eval "$run"
