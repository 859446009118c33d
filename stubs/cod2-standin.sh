#!/bin/bash
# A plain stand-in for the game's installation, which this project cannot hold: the game's registry
# key (HKLM SOFTWARE\Activision\Call of Duty 2, value InstallPath), its install folder with main/,
# and the patch folders 1.0, 1.2 and 1.3 beside the program, whose files only name their version.
# It lays out what is missing, leaves what is there, then runs the command it is given, whose last
# word is the program, with MONO_REGISTRY_PATH at the stand-in's registry.
# Example: bash stubs/cod2-standin.sh mono src/bin/Debug/net48/cod2ps.exe
set -e
standin="$(cd "$(dirname "$0")" && pwd)/standin"
app="$(dirname "${@: -1}")"
game="$standin/game/"
key="$standin/registry/LocalMachine/software/activision/call of duty 2"
mkdir -p "$game/main" "$key"
[ -e "$key/values.xml" ] || echo "<values><value name=\"InstallPath\" type=\"string\">$game</value></values>" > "$key/values.xml"
for version in 1.0 1.2 1.3; do
    files="CoD2MP_s.exe gfx_d3d_mp_x86_s.dll gfx_d3d_x86_s.dll"
    [ $version = 1.0 ] || files="$files main/iw_15.iwd"
    [ $version = 1.3 ] && files="$files main/localized_english_iw11.iwd"
    for file in $files; do
        mkdir -p "$(dirname "$app/$version/$file")"
        [ -e "$app/$version/$file" ] || echo "stand-in $file of version $version" > "$app/$version/$file"
    done
done
MONO_REGISTRY_PATH="$standin/registry" exec "$@"
