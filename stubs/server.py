#!/usr/bin/env python3
# Stand-in for the game server. The launcher starts it with a server's folder: it reads the server's settings
# there, prints log lines built from them with a level marker ([INFO], [DEBUG], [WARN], [ERROR]), answers
# commands on standard input and exits on "stop" (or when its input ends).
import json
import os
import sys
import time

folder = sys.argv[1]
with open(os.path.join(folder, "server.json")) as file:
    settings = json.load(file)


def log(level, text):
    print(f"[{level}] {text}", flush=True)


time.sleep(1)  # loading the world
log("INFO", f"Loading world '{os.path.basename(folder)}' in {settings['GameMode']} mode")
log("DEBUG", f"Seed: {settings['Seed'] or 'random'}; autosave every {settings['SaveInterval']} minutes")
if settings["ServerPort"] < 1024:
    log("WARN", f"Port {settings['ServerPort']} may need administrator rights")
log("INFO", f"Server is listening on port {settings['ServerPort']}")
for line in sys.stdin:
    command = line.strip()
    if command == "stop":
        log("INFO", "Saving the world and stopping")
        break
    elif command == "help":
        log("INFO", "Commands: help, list, save, stop")
    elif command == "list":
        log("INFO", "No players are connected")
    elif command == "save":
        log("INFO", "World saved")
    elif command:
        log("ERROR", f"Unknown command: {command}")
