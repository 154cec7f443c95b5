#!/bin/sh
# Stand-in for the game's batch file: appends a line naming the folder it ran in.
echo "ran in $PWD" >> "$(dirname "$0")/ran.log"
