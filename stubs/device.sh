#!/usr/bin/env bash
# Stand-in for a SophGo AI edge box: it sends a heartbeat on /board_ping, then answers each command on
# /{boardId}/edge_app_controller on /edge_app_controller_reply. Uses mosquitto-clients and jq.
set -euo pipefail
board=${1:-box1}
mqtt=(-h "${MQTT_HOST:-127.0.0.1}" -p "${MQTT_PORT:-1883}")

heartbeat=$(jq -nc --arg id "$board" --argjson time "$(date +%s%3N)" \
  '{BoardId: $id, BoardIp: "127.0.0.1", Status: "online", Time: $time}')
mosquitto_pub "${mqtt[@]}" -t /board_ping -m "$heartbeat"
echo "heartbeat: $heartbeat"

mosquitto_sub "${mqtt[@]}" -t "/$board/edge_app_controller" | while read -r command; do
  echo "command: $command"
  reply=$(jq -c --arg id "$board" \
    '{Event: .Event, BoardId: $id, BoardIp: "127.0.0.1", Result: {Code: 0, Desc: "ok"}}' <<<"$command")
  mosquitto_pub "${mqtt[@]}" -t /edge_app_controller_reply -m "$reply"
  echo "reply: $reply"
done
