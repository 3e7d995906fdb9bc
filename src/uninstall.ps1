# Removes the app named below: started by Uninstaller.exe from a temp copy.
$name = '办好事'
# Wait for the uninstaller to exit so its exe can be deleted.
Start-Sleep -Seconds 2
# A step with nothing to act on must not stop the others.
$ErrorActionPreference = 'SilentlyContinue'
Remove-ItemProperty 'HKCU:\Software\Microsoft\Windows\CurrentVersion\Run' -Name $name
foreach ($f in 'Desktop', 'Programs') {
    Remove-Item (Join-Path ([Environment]::GetFolderPath($f)) "$name.lnk")
}
Remove-Item (Join-Path ([Environment]::GetFolderPath('LocalApplicationData')) $name) -Recurse -Force
