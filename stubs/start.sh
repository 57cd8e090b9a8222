#!/usr/bin/env bash
# Starts the stand-ins on 127.0.0.1: MariaDB with the schema loaded (stubs/db.sh), the SMTP
# stand-in (stubs/smtp.sh), then the web API and function app stand-in.
# Ports: DB_PORT (3307), SMTP_PORT (2525), WEBAPI_PORT (5080).
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
db_port=${DB_PORT:-3307}
api_port=${WEBAPI_PORT:-5080}
smtp_port=${SMTP_PORT:-2525}
"$root/stubs/db.sh" "$db_port" "${DB_DATA:-/tmp/brideren-db}"
"$root/stubs/smtp.sh" "$smtp_port" "${MAIL_FOLDER:-/tmp/brideren-mail}"
dotnet build -v q -nologo "$root/stubs/WebApi" >/dev/null
nohup dotnet "$root/stubs/WebApi/bin/Debug/net10.0/BrideRen.WebApi.dll" --urls "http://127.0.0.1:$api_port" \
  --ConnectionStrings:CDB="Server=127.0.0.1;Port=$db_port;Database=brideren;User=root;" >/tmp/brideren-webapi.log 2>&1 &
for _ in $(seq 100); do
  curl -s -o /dev/null "http://127.0.0.1:$api_port/api/billingperiod" && break
  sleep 0.2
done
echo "Web API and function app stand-in on http://127.0.0.1:$api_port (log /tmp/brideren-webapi.log)"
echo "For the services: export WebApiBaseUri=http://127.0.0.1:$api_port FunctionBaseUri=http://127.0.0.1:$api_port"
echo "For EmailHelper: export SmtpHost=127.0.0.1 SmtpPort=$smtp_port SmtpUser=brideren SmtpPassword=brideren"
